using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 符文按钮: one rune in the rune bag or in a slot. Pressing it selects the rune: it becomes
/// Uimanager.selectfuwen (what PutOnFuWen fits and destory breaks down) and its description
/// shows in both rune texts, in the rune's colour.
/// </summary>
public class fuwenbtn : MonoBehaviour
{
    public string des;
    public int number;
    public string colorstr;

    // The frame behind the rune picture, tinted with the rune's colour.
    public Image background;

    public void onMyButtonDown()
    {
        Uimanager.selectfuwen = gameObject;
        Uimanager._instance.fuwentext.text = des;
        Uimanager._instance.fuwentext2.text = des;
        // Also colours both texts.
        myfuwen._instance.ShowFuWenColor(colorstr);
        mSetBackgroundColor(colorstr);
    }

    public void mSetBackgroundColor(string color)
    {
        Color c = Color.white;
        if (color == "green")
        {
            c = Color.green;
        }
        else if (color == "blue")
        {
            c = Color.blue;
        }
        else if (color == "magenta")
        {
            c = Color.magenta;
        }
        else if (color == "yellow")
        {
            c = Color.yellow;
        }
        else if (color == "red")
        {
            c = Color.red;
        }

        background.color = c;
    }
}
