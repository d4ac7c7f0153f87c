using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class TipPanel : MonoBehaviour
{
    public Text tipText;

    bool isShow = false;

    //点击事件
    System.Action<int> cb;
    Tweener hideTw;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 弹出提示
    /// </summary>
    public void Tip(string text, System.Action<int> _cb = null)
    {
        tipText.text = text;
        ShowPanel();
        // The callback is replaced even when the panel is already showing, so only the latest
        // caller is told the choice.
        cb = _cb;
    }

    /// <summary>
    /// 显示提示
    /// </summary>
    public void ShowPanel()
    {
        // A repeat call while shown skips the scale-in and the button sound.
        if (isShow)
			return;

        isShow = true;
        // A scale-out still running ends here: its caller gets its choice and the panel stays shown.
        hideTw.Kill(true);
        this.transform.localScale = Vector3.zero;
        this.transform.DOScale(1f, 0.2f);
        Debug.Log(SceneManager.GetActiveScene().buildIndex + "SceneManager.sceneCountInBuildSettings");
        // No button sound in build index 2 or in boss scenes.
        if (SceneManager.GetActiveScene().buildIndex != 2 && !GameManger._instance.isBossScence)
        {
            Uimanager._instance.au_anniu.Play();
        }

    }

    /// <summary>
    /// 隐藏提示
    /// </summary>
    public void HidePanel(int type)
    {
        // The callback gets the choice after the 0.2s scale-out ends, and the panel is deactivated
        // unless it was shown again.
        hideTw = this.transform.DOScale(0f, 0.2f).OnComplete(() =>
        {
            if (!isShow)
            {
                gameObject.SetActive(false);
            }
            if (cb != null)
            {
                cb(type);
            }
        });
        // Cleared at once, not on completion, so Tip can reopen the panel during the scale-out.
        isShow = false;
        if (SceneManager.GetActiveScene().buildIndex != 2&&!GameManger._instance.isBossScence)
        {
            Uimanager._instance.au_anniu.Play();
        }
    }
}
