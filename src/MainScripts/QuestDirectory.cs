/*
 * Quest definitions set in the inspector, stored one per QUEST value. The array is sized by
 * QUEST.NULL, so indices run up to the value just before it.
 */
using System;
using UnityEngine;

[Serializable]
public class QuestContent
{
	public QUEST id;
	public Sprite icon;
	public string title;
	public string reqBef;
	public string reqAft;
	public SimpleEquation count;
}

public class QuestDirectory : MonoBehaviour
{
	[SerializeField] private QuestContent[] node = new QuestContent[(int)QUEST.NULL];

    public QuestContent Get(int index)
    {
        return node[index];
    }
}
