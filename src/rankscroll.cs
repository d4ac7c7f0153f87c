/*
 * Hides ranking rows whose world y lies outside a band around the scroll rect, by disabling their
 * Image and text components while leaving the objects active. Start fixes the band 4.5 units above
 * and below the scroll rect's position, then waits 0.3 seconds before the first pass over
 * Uimanager's paihanglist. VCValueChanged repeats that pass, and CheckPos shows or hides each row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class rankscroll : MonoBehaviour
{
    public static rankscroll _instance;

    public int maxCount = 200;
    public ScrollRect scroRect;
    public VerticalLayoutGroup group;
    public GameObject prefab_item;

    private List<GameObject> list;

    private float scroRect_MinHight = 0;
    private float scroRect_MaxHight = 0;

    private void Awake()
    {
        _instance = this; 
    }

    void Start()
    {
        Debug.Log("scpos= " + scroRect.transform.position.y);
        Debug.Log("sclopos= " + scroRect.transform.localPosition.y);

        //当前滑动的可见范围上界
        scroRect_MaxHight = scroRect.transform.position.y +4.5f;
        // Example: with the scroll rect at y = 1, rows from y = -3.5 to 5.5 are visible. The band
        // is computed only once, so moving the scroll rect afterwards keeps these bounds.
        scroRect_MinHight = scroRect.transform.position.y -4.5f;
        Debug.Log(scroRect_MaxHight + " scroRect.transform.position.y");
        StartCoroutine(IEShowInit()); 
    }
    public void VCValueChanged()
    {
        if (Uimanager._instance.paihanglist != null && Uimanager._instance.paihanglist.Count > 0)
        {
            Uimanager._instance.paihanglist.ForEach(p => CheckPos(p.transform));
        }

    }
    private void CheckPos(Transform obj)
    {
        Vector3 tempPos = obj.position;
        GameObject tempGO = obj.gameObject;

        // Both bounds are inclusive, so a row exactly on an edge is shown.
        if (tempPos.y >= scroRect_MinHight && tempPos.y <= scroRect_MaxHight)
        {
            ShowItem(tempGO);
        }
        else
        {
            HideItem(tempGO);
        }
    }

    private void ShowItem(GameObject go)
    {
        // Each row needs an Image on itself and a Text on each of its first four children; if one
        // is missing, GetComponent returns null and the access throws.
        go.GetComponent<Image>().enabled = true;
        go.transform.GetChild(0).GetComponent<Text>().enabled = true;
        go.transform.GetChild(1).GetComponent<Text>().enabled = true;
        go.transform.GetChild(2).GetComponent<Text>().enabled = true;
        go.transform.GetChild(3).GetComponent<Text>().enabled = true;
    }
    private void HideItem(GameObject go)
    {
        // Components are disabled instead of deactivating the row, so the row keeps its place in
        // the layout.
        go.GetComponent<Image>().enabled = false;
        go.transform.GetChild(0).GetComponent<Text>().enabled = false;
        go.transform.GetChild(1).GetComponent<Text>().enabled = false;
        go.transform.GetChild(2).GetComponent<Text>().enabled = false;
        go.transform.GetChild(3).GetComponent<Text>().enabled = false;
    }

    IEnumerator IEShowInit()
    {
        yield return new WaitForSeconds(0.3f);
        VCValueChanged();
    }
}
