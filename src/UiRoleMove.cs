/*
 * Drives the role-selection panel's entrance and exit. When the panel is enabled, it slides the
 * first child of three Uimanager menu objects to fixed offsets over 0.7 s, hides several shared UI
 * objects, and grows the panel from zero scale. When the panel is disabled, it slides those
 * children back to the origin and shows Chooseplayer and hunjing again. If the gallery scroll view
 * has already initialized, its role refresh is deferred by 0.1 s.
 */
using DG.Tweening;
using UnityEngine;

public class UiRoleMove : MonoBehaviour
{
	public GameObject Chooseplayer;

	public SuperScrollView.HorizontalGalleryDemoScript roleScrollview;

	public void OnEnable()
	{
		Uimanager._instance.bairenmemu.transform.GetChild(0).transform.DOLocalMove(new Vector3(-1f, 1.7f, 0f), 0.7f);
		Uimanager._instance.daokuangmemu.transform.GetChild(0).transform.DOLocalMove(new Vector3(-0.32f, 1.7f, 0f), 0.7f);
		Uimanager._instance.xuejimemu.transform.GetChild(0).transform.DOLocalMove(new Vector3(-1f, 1.7f, 0f), 0.7f);
		Chooseplayer.SetActive(false);
		Uimanager._instance.logo1.SetActive(false);
		Uimanager._instance.hunjing.SetActive(false);
		Uimanager._instance.ipa_notRecover.SetActive(false);
        Uimanager._instance.mNewYearButton.SetActive(false);
		if (roleScrollview.isInit)
		{
			Debug.Log("MyWeaponGM._instance.roleNum = " + MyWeaponGM._instance.roleNum + "\u6211\u8fdb\u6765\u4e86");
			// Invoke finds the method by its string name, so renaming onChangeRole silently breaks
			// this call without any compile error.
			Invoke("onChangeRole", 0.1f);
		}
		GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
		GetComponent<RectTransform>().DOScale(1f, 0.25f).SetEase(Ease.Linear);
		MyWeaponGM._instance.weaponuiManager.propertyMenu.SetActive(true);
		MyWeaponGM._instance.weaponuiManager.propertyMenu.GetComponent<UiMenu>().enabled = true;
	}

	public void onChangeRole()
	{
		roleScrollview.OnChangeRole();
	}

	public void OnDisable()
	{
		Uimanager._instance.bairenmemu.transform.GetChild(0).transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.7f);
		Uimanager._instance.daokuangmemu.transform.GetChild(0).transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.7f);
		Uimanager._instance.xuejimemu.transform.GetChild(0).transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.7f);
		Chooseplayer.SetActive(true);
		Uimanager._instance.hunjing.SetActive(true);
		Uimanager._instance.ipa_notRecover.SetActive(false);
	}
}
