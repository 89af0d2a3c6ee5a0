using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievementList : MonoBehaviour {
    [SerializeField]
    private AchievementDirectory directory;
    [SerializeField]
    private AchievementUI prefab;
    [SerializeField]
    private RectTransform rectContent;
    [SerializeField]
    private float initialAdvance;
    [SerializeField]
    private float advance;
    private AchievementDataManager data = new AchievementDataManager();
    private List<AchievementUI> achievement = new List<AchievementUI>();
    [SerializeField]
    private ResourceBar reBar;
    [SerializeField]
    private NotificationBubble notif;
    private bool loaded;

    private const int NUM_ACHIEVEMENTS = 14;

    private void Awake() {
        data.Load();
    }

    public void OnUpdate(ACHIEVEMENT id) {
        if(loaded && achievement[(int)id].OnSingleUpdate()) {
            notif.AddNotificationCount();
        }
    }

    public void OnUpdate() {
        int numNotif = 0;
        foreach(AchievementUI achievementUI in achievement) {
            if(achievementUI.OnUpdate()) {
                numNotif++;
            }
        }

        notif.SetNotificationCount(numNotif);
    }

    public void ResetAchievementsData() {
        data.Reset();
        data.Save();
    }

    public void ResetAchievements() {
        GameData.statistic.Reset();
        GameData.statistic.Save();

        ResetAchievementsData();

        int numNotif = 0;
        foreach(AchievementUI achievementUI in achievement) {
            if(achievementUI.OnReset()) {
                numNotif++;
            }
        }

        notif.SetNotificationCount(numNotif);
    }

    public void Load() {
        loaded = true;

        rectContent.sizeDelta = Vector2.up * initialAdvance;
        int numNotif = 0;
        for(int i = 0; i < NUM_ACHIEVEMENTS; i++) {
            AchievementContent content = directory.Get(i);

            AchievementUI instance = Instantiate(prefab);
            instance.transform.localPosition = new Vector3(0.0f, -initialAdvance + (i * -advance), 0.0f);
            instance.transform.SetParent(rectContent, false);
            if(instance.SetContent(directory, data, content)) {
                numNotif++;
            }
            instance.Set(reBar, notif);

            achievement.Add(instance);
            rectContent.sizeDelta += Vector2.up * advance;
        }

        notif.SetNotificationCount(numNotif);
    }

    public bool IsUnlocked() {
        return data.data.unlocked;
    }

    public void SetUnlocked() {
        if(!data.data.unlocked) {
            data.data.unlocked = true;
            data.Save();
        }
    }

#if UNITY_EDITOR
    private void Update() {
        if(Input.GetKeyDown(KeyCode.O)) {
            ResetAchievements();
        }
    }
#endif
}
