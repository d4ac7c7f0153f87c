    /// <summary>
    /// 武器类型
    /// </summary>
   public class MyWeaponType
   {
       /// <summary>
       /// Values keep declaration order, so bairen is 0, daokuang is 1 and xueji is 2.
       /// </summary>
       public enum Weapontype
       {
           /// <summary>
           /// 霸刃
           /// </summary>
           bairen,
           /// <summary>
           /// 刀狂
           /// </summary>
           daokuang,
           /// <summary>
           /// 雪技
           /// </summary>
           xueji 
       }
   }
