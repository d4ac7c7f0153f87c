using UnityEngine;

/// <summary>
/// 武器卡片: a weapon card showing one weapon model. As a summon choice (InitModel(.., true)) it
/// joins MyWeaponGM.selectWeapons and waits to be picked (isSelect); as a preview it only shows
/// the model. Child 0 holds the card's effects, child 1 the model: AddWeapon reads the look
/// (weaponShowType) from the digit in the model's name.
/// </summary>
public class weaponSelectUi : MonoBehaviour
{
    public bool isSelect;
    public int weaponId;
    public int weapontType;
    public GameObject currentEffect;
    public GameObject selectParticl;

    private GameObject model;

    public void InitModel(int weaponId, int weaponType, bool asChoice)
    {
        this.weaponId = weaponId;
        weapontType = weaponType;
        isSelect = false;

        // Undo what OnOkButtonDown shows on the picked card.
        transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
        currentEffect.SetActive(false);
        selectParticl.transform.GetChild(0).localScale = Vector3.zero;
        selectParticl.transform.GetChild(1).localScale = Vector3.zero;

        if (model != null)
        {
            model.transform.SetParent(null);
            Destroy(model);
            model = null;
        }

        GameObject source = FindModel(weaponId, weaponType);
        if (source != null)
        {
            model = Instantiate(source, transform);
            model.transform.SetSiblingIndex(1);
            model.transform.localPosition = Vector3.zero;
            model.transform.localEulerAngles = Vector3.zero;
            model.transform.localScale = Vector3.one;
            // The copy only shows the weapon; it must not fly to the hand.
            model.GetComponent<weaponMove>().ishand = false;
            model.GetComponent<weaponMove>().enabled = false;
            model.SetActive(true);
        }

        if (asChoice && !MyWeaponGM._instance.selectWeapons.Contains(gameObject))
        {
            MyWeaponGM._instance.selectWeapons.Add(gameObject);
        }
    }

    /// <summary>
    /// The summon model of this weapon: the one with its id and type, else the first of its type
    /// (starter weapons all have id 0).
    /// </summary>
    private static GameObject FindModel(int weaponId, int weaponType)
    {
        GameObject sameType = null;
        foreach (GameObject weapon in MyWeaponGM._instance.weaponsModel)
        {
            weaponMove move = weapon.GetComponent<weaponMove>();
            if (move.weaponType != weaponType)
            {
                continue;
            }

            if (move.weaponId == weaponId)
            {
                return weapon;
            }

            if (sameType == null)
            {
                sameType = weapon;
            }
        }

        return sameType;
    }
}
