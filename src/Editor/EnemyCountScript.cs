/*
 * Shows the shared EnemyBase.count in this object's UI Text, refreshing it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyCountScript : MonoBehaviour
{
    private Text text;
    private void Start()
    {
        text = GetComponent<Text>();
    }

    private void Update()
    {
        text.text = EnemyBase.count.ToString();
    }
}
