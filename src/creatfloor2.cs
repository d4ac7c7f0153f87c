using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lists of the climbing (panpa) floor mode: its enemies in order and its floor positions.
/// GameManger clears them at each start and restart; playercontrol takes the head enemy.
/// </summary>
public class creatfloor2
{
    public static List<GameObject> enmylist = new List<GameObject>();
    public static List<Vector3> floorposition = new List<Vector3>();
}
