/*
 * Drives the rune forge and inventory through Play commands and checks the result in the obscured
 * "myuser" save. Each test calls Menu first to get a known hunhuo balance. Forge opens the forge,
 * drags timed strokes, reseeds the random generator and makes the rune. The stroke timings decide
 * the rune's tier and stat, and Saved decodes the rune list, which is stored as a JSON string
 * inside the user JSON. Later tests equip runes, restart, dismantle and check which hero a rune
 * fits, relying on slot objects such as fuwen00 and on rune numbers counted from 0.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class RuneTests
{
    /// <summary>A start in the menu with hunhuo to draw with.</summary>
    static void Menu()
    {
        Play.Menu();
        // Set after Play.Menu so that every test starts from exactly 1000, which the spend and
        // refund checks subtract from.
        GameSetting.hunhuonum = 1000;
    }

    /// <summary>Opens the forge, draws one stroke a duration across the canvas and presses "make rune".</summary>
    static void Forge(params float[] seconds)
    {
        Play.Do("send Uimanager OnMakefuwenButtondown");
        // Stroke i is a horizontal drag from x 200 to x 700 at y 220 + 40i, lasting seconds[i];
        // for example, Forge(1, 1, 1, 1.5f) drags rows 220, 260, 300 and 340, and only the last
        // one lasts 1.5 s.
        Play.Do(seconds.Select((s, i) => "drag 200 " + (220 + 40 * i) + " 700 " + (220 + 40 * i) + " " + s).ToArray());
        // Reseeded after the drags and just before the make, so the rolls the make draws always
        // start from the same seed.
        NoBonus();
        // The half-second wait lets the make finish before the caller reads the save.
        Play.Do("send myfuwen addFuwen", "wait 0.5");
    }

    /// <summary>A seed whose next 40 rolls are all above 8 of 101, so no bonus tier comes up.</summary>
    static void NoBonus()
    {
        Random.InitState(15);
    }

    static List<testfuwen> Saved()
    {
        string user = ObscuredPrefs.GetString("myuser");
        // userFuWenList is a JSON string nested in the user record, and a null list is read as an
        // empty one.
        return LitJson.JsonMapper.ToObject<List<testfuwen>>(LitJson.JsonMapper.ToObject<myUser>(user).userFuWenList ?? "[]");
    }

    [Fact]
    public void DrawingFourStrokesForgesARuneWhoseTierAndStatFollowTheStrokesEvenAfterAnEmptyMake()
    {
        Menu();
        // An empty make with no strokes comes first, so the forge that follows proves that the
        // leftover state doesn't change the tier.
        Play.Do("send Uimanager OnMakefuwenButtondown", "send myfuwen addFuwen", "wait 0.5");
        Forge(1, 1, 1, 1.5f);
        // Ratios 1, 1, 0.66 keep only the magenta band; the longest (fourth) stroke picks the invincibility stat.
        testfuwen rune = Saved().Single();
        Assert.Equal("magenta", rune.color);
        Assert.Equal("无敌时间+2", rune.des);
        // Besides the list entry, each rune is kept under its own key: its number followed by
        // "fw".
        Assert.True(PlayerPrefs.HasKey(rune.number + "fw"));
        // Four strokes cost between 200 and 300 of the 1000 starting hunhuo.
        Assert.InRange((int)GameSetting.hunhuonum, 700, 800);
        // The balance in memory must match the balance in the saved user.
        Assert.Contains("\"userhunhuonum\":" + GameSetting.hunhuonum, ObscuredPrefs.GetString("myuser"));
        // A make clears the drawn strokes.
        Assert.Equal(0, MyPaint.strokes.Count);
    }

    [Fact]
    public void AFailedDrawingRefunds80PercentAndDoesNotWeighOnTheNextOne()
    {
        Menu();
        Play.Do("send Uimanager OnMakefuwenButtondown", "drag 200 220 700 220 0.3", "drag 200 260 700 260 0.3", "drag 200 300 700 300 0.3");
        // subhunhuonum holds the drawing cost as a negative number, so negating it gives the
        // hunhuo spent.
        int spent = (int)-MyPaint.subhunhuonum;
        // Drawing alone doesn't show the failure menu; only the make does.
        Assert.False(Uimanager._instance.fuwenDefeatMemu.activeSelf);
        Play.Do("send myfuwen addFuwen", "wait 0.5");
        Assert.True(Uimanager._instance.fuwenDefeatMemu.activeSelf);
        // The refund is 80% of the cost, truncated: if 150 was spent, the expected balance is 1000
        // - 150 + 120 = 970.
        Assert.Equal(1000 - spent + (int)(spent * 0.8), (int)GameSetting.hunhuonum);
        Assert.Empty(Saved());
        Play.Do("send Uimanager CloseFuWenDefeatMemu");
        Assert.False(Uimanager._instance.fuwenDefeatMemu.activeSelf);
        // Four equal strokes after the failure still give red, the same tier as the theory's
        // equal-strokes row.
        Forge(1, 1, 1, 1);
        Assert.Equal("red", Saved().Single().color);
    }

    [Fact]
    public void TheAdGiftAwardsALowestTierRuneWithItsResourceImage()
    {
        Menu();
        // The gift needs no strokes: it saves a green rune whose id is between 1 and 8.
        Play.Do("send Uimanager _WatchAdForFuWenGift", "wait 0.5");
        testfuwen rune = Saved().Single();
        Assert.Equal("green", rune.color);
        Assert.InRange(rune.id, 1, 8);
        Assert.Equal("fuwen/" + rune.id, myfuwen._instance.showfuwen.Single().GetComponent<UnityEngine.UI.Image>().sprite.name);
        // After a restart and a 7-second wait for loading, the rebuilt rune button must keep the
        // saved description.
        Play.Restart();
        Play.Do("wait 7");
        Assert.Equal(rune.des, myfuwen._instance.showfuwen.Single().GetComponent<fuwenbtn>().des);
    }

    [Fact]
    public void EquippingAddsTheStatToTheHeroAndUnequippingTakesItBackBothSaved()
    {
        Menu();
        Forge(1.5f, 1, 1, 1);
        // Equipping this stat needs the bairen hero to be active, which it is after Menu.
        Assert.True(GameSetting.bairenistrue);
        Play.Do("send myfuwen PutOnFuWen fuwen00put");
        Assert.Equal(26, myfuwen.numPlayer1_MaxlifeValue);
        Assert.Equal(26, GameSetting.init_numPlayer1_MaxlifeValue);
        Assert.Equal("最大生命上限+6", GameObject.Find("fuwen00text").GetComponent<UnityEngine.UI.Text>().text);
        // Each of the four slots holds the equipped rune's number, or -1 when empty.
        Assert.Equal("[0,-1,-1,-1]", loadscence.myuser.userbairenfw_num);
        Play.Do("send myfuwen TakeDownFuWen fuwen00");
        Assert.Equal(20, myfuwen.numPlayer1_MaxlifeValue);
        Assert.Equal("[-1,-1,-1,-1]", loadscence.myuser.userbairenfw_num);
        // When the rune is taken off, it goes back under fuwenpanel.
        Assert.Equal(myfuwen._instance.fuwenpanel.transform, myfuwen._instance.showfuwen[0].transform.parent);
    }

    [Fact]
    public void RunesTheirSlotsAndStatsComeBackOnTheNextStart()
    {
        Menu();
        Forge(1.5f, 1, 1, 1);
        Forge(1, 1, 1, 1);
        // Equips the second rune, number 1, into slot 01; the first rune stays unequipped.
        Play.Do("send myfuwen PutOnFuWen fuwen01put");
        Play.Restart();
        Play.Do("wait 7");
        Assert.Equal(2, myfuwen._instance.showfuwen.Count);
        // After loading, the equipped rune is rebuilt as the third child of its slot object.
        Assert.Equal(1, GameObject.Find("fuwen01").transform.GetChild(2).GetComponent<fuwenbtn>().number);
        // The base max life is 20, as the equipping test shows, so 30 means the equipped rune's
        // stat was applied again on load.
        Assert.Equal(30, myfuwen.numPlayer1_MaxlifeValue);
        Assert.Equal(myfuwen._instance.fuwenpanel.transform, myfuwen._instance.showfuwen[0].transform.parent);
        Forge(1, 1, 1, 1);
        // Numbering continues after the saved runes rather than starting again at 0.
        Assert.Equal(new[] { 0, 1, 2 }, Saved().Select(r => r.number));
    }

    [Fact]
    public void DismantlingGivesHunhuoByColourAndRemovesTheRune()
    {
        Menu();
        Forge(1, 1, 1, 1);
        int before = GameSetting.hunhuonum;
        Assert.False(myfuwen._instance.destoryFuWenMemu.activeSelf);
        Play.Do("send myfuwen OnDestoryFuWenMemuOpen");
        Assert.True(myfuwen._instance.destoryFuWenMemu.activeSelf);
        Play.Do("send myfuwen destory", "wait 0.1");
        Assert.False(myfuwen._instance.destoryFuWenMemu.activeSelf);
        // Dismantling a red rune gives back 100 hunhuo.
        Assert.Equal(before + 100, (int)GameSetting.hunhuonum);
        Assert.Empty(Saved());
        // The first rune's own "0fw" key is deleted along with its list entry.
        Assert.False(PlayerPrefs.HasKey("0fw"));
        Assert.Empty(myfuwen._instance.showfuwen);
    }

    [Theory]
    [InlineData(true, false, false, 5, false)]
    [InlineData(true, false, false, 4, true)]
    [InlineData(false, true, false, 4, false)]
    [InlineData(false, true, false, 5, true)]
    [InlineData(false, false, true, 5, false)]
    [InlineData(false, false, true, 6, true)]
    public void OnlyTheActiveHerosOwnSkillRunesFit(bool bairen, bool daokuang, bool xueji, int stat, bool fits)
    {
        Menu();
        Forge(1, 1, 1, 1);
        // Overwrites the rune's description with the stat name at index stat, so whether it fits
        // depends only on that index and the active hero.
        Uimanager.selectfuwen.GetComponent<fuwenbtn>().des = myfuwen._instance.FWdes[stat].text + "+10";
        GameSetting.bairenistrue = bairen;
        GameSetting.daokuangistrue = daokuang;
        GameSetting.xuejiistrue = xueji;
        // Per the rows, bairen takes stat 4 but not 5, daokuang takes 5 but not 4, and xueji takes
        // 6 but not 5.
        Assert.Equal(fits, myfuwen._instance.PutOnFuWenCheak());
    }

    [Theory]
    [InlineData(200, "red", "1 1 1 1")]
    [InlineData(200, "yellow", "1 0.9 1.2 1.2")]
    [InlineData(200, "magenta", "1.5 1 1 1")]
    [InlineData(200, "blue", "3 1 1 1")]
    [InlineData(200, "green", "4 1 1 1")]
    [InlineData(200, "red", "1 0 1 1 1")]
    [InlineData(50, "green", "1 1 1 1")]
    [InlineData(200, null, "1 0 1 1")]
    public void TheTierFollowsTheRatiosOfSuccessiveStrokeTimes(int spent, string colour, string seconds)
    {
        // Invariant culture makes "1.5" parse with a dot on any system locale.
        float[] timers = seconds.Split(' ').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        Menu();
        Play.Do("send Uimanager OnMakefuwenButtondown");
        // Timers and 100-unit strokes are put straight into MyPaint, skipping the drags, so the
        // tier depends only on these numbers.
        MyPaint._instance.timers.AddRange(timers);
        foreach (float t in timers) MyPaint.strokes.Add(new List<Vector3> { Vector3.zero, new Vector3(100, 0, 0) });
        // Stored as a negative number, the same way drawing stores its cost.
        MyPaint.subhunhuonum = -spent;
        NoBonus();
        myfuwen._instance.TriggerFuWenBili();
        // A null colour means the drawing fails. "1 0 1 1" fails while the five-stroke "1 0 1 1 1"
        // is red, and equal strokes with only 50 spent give green, so the cost also affects the
        // tier.
        Assert.Equal(colour == null, myfuwen._instance.isfuwendefeat);
        if (colour != null) Assert.Equal(colour, myfuwen._instance.TriggerFuWenColor());
    }
}
