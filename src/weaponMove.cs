using UnityEngine;

/// <summary>
/// 召唤武器模型: a weapon model on the summon page. When it is caught (ishand) it flies into the
/// hand and stays there; InitPos and ResetPos put it back where the scene placed it.
/// </summary>
public class weaponMove : MonoBehaviour
{
    public bool ishand;
    public int weaponId;
    public int weaponType;

    // Units per second of the flight to the hand.
    private const float FlySpeed = 10f;

    private Transform homeParent;
    private Vector3 homePosition;
    private Vector3 homeEulerAngles;
    private Vector3 homeScale;

    private void Awake()
    {
        homeParent = transform.parent;
        homePosition = transform.localPosition;
        homeEulerAngles = transform.localEulerAngles;
        homeScale = transform.localScale;
    }

    private void Update()
    {
        if (!ishand)
        {
            return;
        }

        Transform hand = MyWeaponGM._instance.Hand.transform;
        Vector3 offset = hand.position - transform.position;
        float step = FlySpeed * Time.deltaTime;
        if (offset.sqrMagnitude > step * step)
        {
            transform.position = transform.position + offset * (step / (float)System.Math.Sqrt(offset.sqrMagnitude));
            return;
        }

        // Arrived: held by the hand until ClearZYChild or ResetPos takes it back.
        transform.SetParent(hand);
        transform.position = hand.position;
        if (!MyWeaponGM._instance.weaponuiManager.ZYHandeChild.Contains(gameObject))
        {
            MyWeaponGM._instance.weaponuiManager.ZYHandeChild.Add(gameObject);
        }

        enabled = false;
    }

    /// <summary>
    /// Shows the model at its place on the summon page.
    /// </summary>
    public void InitPos()
    {
        transform.SetParent(homeParent);
        transform.localPosition = homePosition;
        transform.localEulerAngles = homeEulerAngles;
        transform.localScale = homeScale;
    }

    /// <summary>
    /// Lets go of the model and puts it back at its place.
    /// </summary>
    public void ResetPos()
    {
        ishand = false;
        MyWeaponGM._instance.weaponuiManager.ZYHandeChild.Remove(gameObject);
        InitPos();
    }
}
