/*
 * Handles taps on one card in a paid card-flip round. While jiuZiFlopNum is below 2, OnButtonDown
 * flips the card directly. From then on, a tap opens the shared tip panel, and its button is
 * rebound to this card's OnOK, which checks the hunhuonum balance before flipping. A flip charges
 * jiuZiCost and plays the Pressed animation. On a roll under 5 during the New Year event, it shows
 * a New Year word after a short delay; otherwise it credits a random reward and saves the user.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward card. Each card pays out at most once, since isClick blocks later taps.
/// </summary>
public class jiuZiButtonEvent : MonoBehaviour
{
	/// <summary>
	/// Becomes true once this card has flipped, and both tap paths require it to be false.
	/// </summary>
	private bool isClick;

	/// <summary>
	/// True while the prompt shows the shortage text, so the next OK press only closes the panel.
	/// </summary>
	private bool isBuzu;

	public void OnButtonDown()
	{
		Debug.Log(GameManger._instance.jiuZiFlopNum + "  GameManger._instance.jiuZiFlopNum");
		// After two flips, a tap on an unflipped card only opens the confirmation prompt, and the
		// paid flip happens in OnOK. The flip block below needs jiuZiFlopNum < 2, so one tap never
		// does both.
		if (GameManger._instance.jiuZiFlopNum >= 2 && !isClick)
		{
			GameManger._instance.tipPanel.GetComponent<TipPanel>().tipText.text = GameManger._instance.mFyXuYaoXiaoHao.text + GameManger._instance.jiuZiCost.ToString() + GameManger._instance.mFyHunHuo.text;
			// The tip button is shared by all cards, so its old listeners are cleared; otherwise
			// one OK press would also run OnOK for cards tapped earlier.
			GameManger._instance.jiuzi_tipButton.onClick.RemoveAllListeners();
			GameManger._instance.jiuzi_tipButton.onClick.AddListener(OnOK);
			GameManger._instance.tipPanel.SetActive(true);
			GameManger._instance.tipPanel.GetComponent<TipPanel>().ShowPanel();
		}
		if (GameManger._instance.jiuZiFlopNum < 2 && !isClick)
		{
			// The integer overload excludes the upper bound, giving 0 to 100; only 0 to 4 pass the
			// test below, which is 5 of 101 outcomes.
			float randomValue = UnityEngine.Random.Range(0, 101);
			bool hitNewYear = randomValue < 5f;
			Debug.Log(randomValue + " mrand");
			// A word is also capped by newYearWordNum reaching 2 and by the word collection being
			// full.
			if (GameSetting.isNewYear && hitNewYear && GameManger._instance.newYearWordNum < 2 && !GameSetting.JudgeNewYearWordFull())
			{
				int type = UnityEngine.Random.Range(0, 2);
				// The returned value is ignored here; this branch credits no hunhuonum or
				// suiPianNum.
				GameManger._instance.JiuZiFlop(type);
				GameManger._instance.au_jiuzimusic.Play();
				GameSetting.hunhuonum -= GameManger._instance.jiuZiCost;
				GetComponent<Animator>().SetTrigger("Pressed");
				// Child 1 holds the reward number, which the word replaces.
				transform.GetChild(1).gameObject.SetActive(false);
				GameObject wordFont = UnityEngine.Object.Instantiate(BossManager._instance.mNerYearFont);
				wordFont.transform.SetParent(transform);
				wordFont.transform.localPosition = Vector3.zero;
				wordFont.transform.localScale = new Vector3(-1f, 1f, 1f);
				wordFont.transform.GetComponent<Text>().text = GameSetting.GetNewYearFont();
				// The word starts inactive and SetGbActive shows it after 0.1 s.
				wordFont.SetActive(false);
				StartCoroutine(SetGbActive(wordFont, true));
				isClick = true;
				GameManger._instance.newYearWordNum++;
                GameObject newYearEffect = UnityEngine.Object.Instantiate(GameManger._instance.JiuZiNewYearEffect);
				newYearEffect.transform.SetParent(transform);
				newYearEffect.transform.localPosition = Vector3.zero;
				newYearEffect.transform.eulerAngles = Vector3.zero;
				newYearEffect.transform.localScale = Vector3.one;
			}
			else
			{
				GameManger._instance.au_jiuzimusic.Play();
				GameSetting.hunhuonum -= GameManger._instance.jiuZiCost;
				GetComponent<Animator>().SetTrigger("Pressed");
				// rewardType is 0 or 1. For example, with a cost of 10, a balance of 50 and reward
				// 30 of type 0, the balance becomes 50 - 10 + 30 = 70.
				int rewardType = UnityEngine.Random.Range(0, 2);
				int reward = GameManger._instance.JiuZiFlop(rewardType);
				transform.GetChild(1).GetComponent<Text>().text = reward.ToString();
				if (rewardType == 0)
				{
					transform.GetChild(2).gameObject.SetActive(true);
					GameSetting.hunhuonum += reward;
				}
				else if (rewardType == 1)
				{
					transform.GetChild(3).gameObject.SetActive(true);
					GameSetting.suiPianNum += reward;
				}
				isClick = true;
				// The balance is copied into the user record so that mSaveUser stores the new
				// value.
				loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
				GameSetting.SaveSuiPianNum();
				Debug.Log(GameSetting.hunhuonum + " GameSetting.hunhuonum");
				loadscence.mSaveUser(false);
			}
		}
	}

	public void OnOK()
	{
		if (!isBuzu)
		{
			// A balance equal to the cost passes; 20 against a cost of 20 leaves 0.
			if (GameSetting.hunhuonum >= GameManger._instance.jiuZiCost)
			{
				float randomValue = UnityEngine.Random.Range(0, 101);
				bool hitNewYear = randomValue < 5f;
				Debug.Log(randomValue + " mrand");
				if (GameSetting.isNewYear && hitNewYear && GameManger._instance.newYearWordNum < 2 && !GameSetting.JudgeNewYearWordFull())
				{
					int type = UnityEngine.Random.Range(0, 2);
					GameManger._instance.JiuZiFlop(type);
					GameManger._instance.tipPanel.GetComponent<TipPanel>().HidePanel(0);
					GameManger._instance.au_jiuzimusic.Play();
					GameSetting.hunhuonum -= GameManger._instance.jiuZiCost;
					GetComponent<Animator>().SetTrigger("Pressed");
					transform.GetChild(1).gameObject.SetActive(false);
					GameObject wordFont = UnityEngine.Object.Instantiate(BossManager._instance.mNerYearFont);
					wordFont.transform.SetParent(transform);
					wordFont.transform.localPosition = Vector3.zero;
					wordFont.transform.localScale = new Vector3(-1f, 1f, 1f);
					wordFont.transform.GetComponent<Text>().text = GameSetting.GetNewYearFont();
					wordFont.SetActive(false);
					StartCoroutine(SetGbActive(wordFont, true));
					isClick = true;
					GameManger._instance.newYearWordNum++;
                    GameObject newYearEffect = UnityEngine.Object.Instantiate(GameManger._instance.JiuZiNewYearEffect);
					newYearEffect.transform.SetParent(transform);
					newYearEffect.transform.localPosition = Vector3.zero;
					newYearEffect.transform.eulerAngles = Vector3.zero;
					newYearEffect.transform.localScale = Vector3.one;
				}
				else
				{
					GameManger._instance.tipPanel.GetComponent<TipPanel>().HidePanel(0);
					GameManger._instance.au_jiuzimusic.Play();
					GameSetting.hunhuonum -= GameManger._instance.jiuZiCost;
					GetComponent<Animator>().SetTrigger("Pressed");
					int rewardType = UnityEngine.Random.Range(0, 2);
					int reward = GameManger._instance.JiuZiFlop(rewardType);
					transform.GetChild(1).GetComponent<Text>().text = reward.ToString();
					if (rewardType == 0)
					{
						transform.GetChild(2).gameObject.SetActive(true);
						GameSetting.hunhuonum += reward;
					}
					else if (rewardType == 1)
					{
						transform.GetChild(3).gameObject.SetActive(true);
						GameSetting.suiPianNum += reward;
					}
					isClick = true;
					loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
					GameSetting.SaveSuiPianNum();
					Debug.Log(GameSetting.hunhuonum + " GameSetting.hunhuonum");
					loadscence.mSaveUser(false);
				}
				// The return skips the shortage handling below once a flip has happened.
				return;
			}
			// The panel stays open and only its text changes to the shortage message.
			GameManger._instance.tipPanel.GetComponent<TipPanel>().tipText.text = GameManger._instance.mFyHunHuoBZ.text;
			isBuzu = true;
		}
		else
		{
			// After a shortage, this second press resets the flag, so a later tap runs the balance
			// check again.
			isBuzu = false;
			GameManger._instance.tipPanel.GetComponent<TipPanel>().HidePanel(0);
		}
	}

	public void OnFrontEffectPlay()
	{
		// Children 5 and 6 must each carry a ParticleSystem.
		transform.GetChild(5).GetComponent<ParticleSystem>().Play();
		transform.GetChild(6).GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Unity stops this coroutine if the card is disabled or destroyed during the wait, leaving the
	/// object inactive.
	/// </summary>
	private IEnumerator SetGbActive(GameObject mGb, bool mBool)
	{
		yield return new WaitForSeconds(0.1f);
		mGb.SetActive(mBool);
	}
}
