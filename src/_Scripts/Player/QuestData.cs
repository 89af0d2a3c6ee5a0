using System;

// Use this data as reference to what is currently in the save data
[Serializable]
public class QuestData {

	public static int MAX_QUESTS = 3;
    [Serializable]
    public class Quest {
        public QUEST id = QUEST.NULL;
        public int countOffset = 0, count = 0;
        public int reward = 0;
        public bool completed = false;
    }

	public bool unlocked;
	public bool viewed;
	public bool completed;

	public Quest[] quest = new Quest[MAX_QUESTS];


	public void CheckForUpdate() {
		// Saves with another quest count are resized to MAX_QUESTS; added slots are null until
		// filled.
		if (quest.Length != MAX_QUESTS) { Array.Resize(ref quest, MAX_QUESTS); }
	}
}
