using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's counted stats (tasks) and the achievements they reach. One instance in each scene
/// that counts (the menu, the run and the boss scenes); the list itself is static and saved in
/// loadscence.myuser.userTaskList.
/// </summary>
public class taskManager : MonoBehaviour
{
    public static taskManager _instacnce;
    public static List<task> mytaskList;

    // The task table: the name of each task (indexes as GameSetting.InitTaskValue reads them) and
    // the values at which it counts as an achievement; -1 means all (task 18, the heroes).
    private static readonly string[] taskNames =
    {
        "最高分数", "最高连击", "获得符文", "累计关卡", "累计道具", "累计魂火",
        "白刃时长", "刀狂时长", "雪姬时长", "连续卷轴", "连续无敌", "连续血瓶",
        "累计死亡", "白刃技能", "刀狂技能", "雪姬技能", "十秒连击", "销毁符文",
        "解锁英雄", "累计复活", "", "单局关卡"
    };
    private static readonly float[][] taskTiers =
    {
        new float[] { 100, 1000, 10000 },
        new float[] { 20, 50, 100 },
        new float[] { 1, 10, 50 },
        new float[] { 10, 100, 1000 },
        new float[] { 10, 100, 1000 },
        new float[] { 100, 1000, 10000 },
        new float[] { 600, 3600, 36000 },
        new float[] { 600, 3600, 36000 },
        new float[] { 600, 3600, 36000 },
        new float[] { 2, 3, 5 },
        new float[] { 2, 3, 5 },
        new float[] { 2, 3, 5 },
        new float[] { 10, 100, 1000 },
        new float[] { 10, 100, 1000 },
        new float[] { 10, 100, 1000 },
        new float[] { 10, 100, 1000 },
        new float[] { 10, 30, 60 },
        new float[] { 1, 10, 50 },
        new float[] { 1, 2, -1 },
        new float[] { 1, 10, 50 },
        new float[] { },
        new float[] { 10, 30, 50 }
    };

    public List<task> comptletask = new List<task>();     // achievements reached in this scene
    public List<string> completestr = new List<string>(); // the tier text of each of them
    public int numtotalcompletetask;                      // achievements reached in all
    public int numhonor;                                  // honour points: 10, 20, 30 by tier

    // The achievement page: one row a task, and the tip of a new achievement.
    public Text[] tasktexts;
    public Text achtip;

    private Coroutine hideTip;

    void Awake()
    {
        _instacnce = this;
        comptletask = new List<task>();
        completestr = new List<string>();
        LoadTaskList();
        GameSetting.InitTaskValue();
        CountAchievements();
    }

    void Start()
    {
        achtip.gameObject.SetActive(false);
        OnOpenTaskMemu();
    }

    /// <summary>
    /// The list as loaded with the saved user; on a first start (a user with no list) every value
    /// is "0", and the new list is stored in the user.
    /// </summary>
    private static void LoadTaskList()
    {
        bool created = false;
        if (mytaskList == null || loadscence.myuser != null && loadscence.myuser.userTaskList == null)
        {
            mytaskList = new List<task>();
        }
        while (mytaskList.Count < taskNames.Length)
        {
            mytaskList.Add(new task { currentvalue = "0" });
            created = true;
        }
        for (int i = 0; i < taskNames.Length; i++)
        {
            mytaskList[i].name = taskNames[i];
        }
        if (created && loadscence.myuser != null)
        {
            loadscence.myuser.userTaskList = JsonMapper.ToJson(mytaskList);
        }
    }

    /// <summary>
    /// Whether a task value has reached a tier: "-1" reaches every tier, and only it reaches -1.
    /// </summary>
    private static bool IsTierReached(string currentvalue, float tier)
    {
        float value;
        if (currentvalue == null || !float.TryParse(currentvalue, out value))
        {
            return false;
        }
        if (tier == -1)
        {
            return value == -1;
        }
        return value == -1 || value >= tier;
    }

    private static string TierText(float tier)
    {
        return tier == -1 ? "全部" : tier.ToString();
    }

    /// <summary>
    /// Adds the tasks whose value has reached a new tier to comptletask (with the tier's text in
    /// completestr), updates the counts and saves the list when it changed.
    /// </summary>
    public void CheakTasksComplete()
    {
        for (int i = 0; i < mytaskList.Count && i < taskTiers.Length; i++)
        {
            task t = mytaskList[i];
            while (t.level < taskTiers[i].Length && IsTierReached(t.currentvalue, taskTiers[i][t.level]))
            {
                comptletask.Add(t);
                completestr.Add(" " + TierText(taskTiers[i][t.level]));
                t.level++;
            }
        }
        CountAchievements();
        OnOpenTaskMemu();
        string json = JsonMapper.ToJson(mytaskList);
        if (loadscence.myuser != null && loadscence.myuser.userTaskList != json)
        {
            loadscence.myuser.userTaskList = json;
            loadscence.mSaveUser();
        }
    }

    private void CountAchievements()
    {
        numtotalcompletetask = 0;
        numhonor = 0;
        for (int i = 0; i < mytaskList.Count && i < taskTiers.Length; i++)
        {
            for (int level = 0; level < mytaskList[i].level && level < taskTiers[i].Length; level++)
            {
                numtotalcompletetask++;
                numhonor += (level + 1) * 10;
            }
        }
    }

    /// <summary>
    /// Shows for 2 seconds the tip of the achievement reached at the given tier of a task.
    /// </summary>
    public void ShowCompleteAchTip(int taskIndex, int level)
    {
        achtip.text = taskNames[taskIndex] + " " + TierText(taskTiers[taskIndex][level]);
        achtip.gameObject.SetActive(true);
        if (hideTip != null)
        {
            StopCoroutine(hideTip);
        }
        hideTip = StartCoroutine(HideTip());
    }

    private IEnumerator HideTip()
    {
        yield return new WaitForSeconds(2f);
        achtip.gameObject.SetActive(false);
        hideTip = null;
    }

    /// <summary>
    /// Refreshes the rows of the achievement page: each task's value and its next tier.
    /// </summary>
    public void OnOpenTaskMemu()
    {
        for (int i = 0; i < tasktexts.Length && i < mytaskList.Count && i < taskTiers.Length; i++)
        {
            task t = mytaskList[i];
            if (taskTiers[i].Length == 0)
            {
                tasktexts[i].text = "";
                continue;
            }
            float value;
            float.TryParse(t.currentvalue, out value);
            string row = t.name + " " + (value == -1 ? TierText(-1) : ((int)value).ToString());
            if (t.level < taskTiers[i].Length)
            {
                row += " / " + TierText(taskTiers[i][t.level]);
            }
            else
            {
                row += " 已完成";
            }
            tasktexts[i].text = row;
        }
    }
}
