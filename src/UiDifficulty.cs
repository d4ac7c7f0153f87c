/*
 * Plays a three-step tween chain on a difficulty badge. UiMove flies it to the matching
 * nanDuTogoole toggle, PlayParticle then scales its first child, and ClosedSelf hides it and
 * reveals the toggle. nanDuTag picks the toggle and must be a valid index into that array.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UiDifficulty : MonoBehaviour
{
    private Tweener myTweener;
    private ParticleSystem mParticle;
    public int nanDuTag;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void InitUiEffect()
    {
    }

    public void UiMove()
    {
        // The 1-second InExpo move ends by calling PlayParticle, which chains ClosedSelf after a
        // 0.5-second scale, so the three steps always run in this order.
        myTweener = transform.DOMove(Uimanager._instance.nanDuTogoole[nanDuTag].transform.position, 1).SetEase(Ease.InExpo);
        myTweener.OnComplete(PlayParticle);
    }
    public void PlayParticle()
    {
        transform.GetComponent<Animator>().enabled = false; 
        myTweener = transform.GetChild(0).transform.DOScale(1,0.5f);
        myTweener.OnComplete(ClosedSelf);
    }
    public void ClosedSelf()
    {
        transform.gameObject.SetActive(false);
        transform.localPosition = new Vector3(0, 0, 0);
        Uimanager._instance.nanDuTogoole[nanDuTag].gameObject.SetActive(true);
        Uimanager._instance.nanDuTogoole[nanDuTag].transform.GetChild(1).GetComponent<ParticleSystem>().Play();
        Uimanager._instance.ModeDangban.SetActive(false);
        if (nanDuTag == 0)
        {
            // Toggle index 4 is shown only after the tag-0 badge finishes.
            Uimanager._instance.nanDuTogoole[4].gameObject.SetActive(true);
        }
    }
}
