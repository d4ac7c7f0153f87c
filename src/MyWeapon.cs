/*
 * Holds one weapon's data: name, id, icon, equip state and slot, display type and category, attack
 * and bonus values, score, and lock and new flags. Most data sits in private fields behind public
 * get/set properties, which read and write them with no checks. The icon, equip, display-type,
 * lock and new-item fields are public and have no property. The class is marked serializable.
 */
using UnityEngine;

/// <summary>
/// 自制武器
/// </summary>
[System.Serializable]
public class MyWeapon
{
    /// 武器名字
    private string weaponName;
    /// 序号
    private int weaponId;
    /// 图标
    public int icon;

    /// 是否穿戴
    public bool isPutOn;
    /// 穿戴上的部位
    public int PutOnID;

    /// 武器类型
    public int weaponShowType;
    
    /// 武器分类
    private int weaponType;
    /// 武器攻击
    private int weaponAtk;
    /// 暴击率加成
    private double weaponCrit;
    /// 暴击伤害
    private double weaponCritAtk;
    /// 连击加成
    private double weaponComboAtk;
    /// 100cm干扰
    private double weapon100Atk;
    /// 1000cm干扰
    private double weapon1000Atk;
    /// 评分
    private int weaponScore;
    /// 是否上锁
    public bool islock;
    /// 是否新物品
    public bool isNew;
    /// <summary>
    /// Each property below reads or writes its backing field directly, so any value is accepted,
    /// including negatives.
    /// </summary>
    public string WeaponName
    {
        get { return weaponName; }
        set { weaponName = value; }
    }
    public int WeaponAtk
    {
        get { return weaponAtk; }
        set { weaponAtk = value; }
    }
    public double WeaponCrit
    {
        get { return weaponCrit; }
        set { weaponCrit = value; }
    }
    public double WeaponCritAtk
    {
        get { return weaponCritAtk; }
        set { weaponCritAtk = value; }
    }
    public double WeaponComboAtk
    {
        get { return weaponComboAtk; }
        set { weaponComboAtk = value; }
    }
    public double Weapon100Atk
    {
        get { return weapon100Atk; }
        set { weapon100Atk = value; }
    }
    public double Weapon1000Atk
    {
        get { return weapon1000Atk; }
        set { weapon1000Atk = value; }
    }
    public int WeaponId
    {
        get { return weaponId; }
        set { weaponId = value; }
    }
    public int WeaponType
    {
        get { return weaponType; }
        set { weaponType = value; }
    }
    public int WeaponScore
    {
        get { return weaponScore; }
        set { weaponScore = value; }
    }

    /// <summary>
    /// Leaves every field at its default: the name null, the numbers 0 and the flags false.
    /// </summary>
    public MyWeapon()
    {
    }
    /// <summary>
    /// The float bonus values are widened into double fields, so a decimal like 0.1f is stored as
    /// about 0.10000000149. The icon, display type, equip, lock and new-item fields are not set
    /// here and keep their defaults.
    /// </summary>
    public MyWeapon(string name, int id, int type, int Atk, float Crit, float CritAtk, float ComboAtk, float m100Atk, float m1000Atk, int score)
    {
        weaponName = name;
        weaponId = id;
        weaponType = type;
        weaponAtk = Atk;

        weaponCrit = Crit;
        weaponCritAtk = CritAtk;
        weaponComboAtk = ComboAtk;

        weapon100Atk = m100Atk;
        weapon1000Atk = m1000Atk;

        weaponScore = score;
    }
    
}
