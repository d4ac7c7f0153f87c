using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 符文绘制画布: records each stroke the player draws (its mouse points and how long it took)
/// and spends hunhuo while the button is held. No rendering: only the points are kept.
/// </summary>
public class MyPaint : MonoBehaviour
{
    public static MyPaint _instance;

    /// <summary>
    /// The strokes of the current drawing, each a List&lt;Vector3&gt; of mouse points.
    /// </summary>
    public static IList strokes = new List<List<Vector3>>();

    /// <summary>
    /// Hunhuo spent on the current drawing, kept as a negative number (myfuwen refunds 80% of it
    /// on a failed rune and reads -subhunhuonum for the bonus odds).
    /// </summary>
    public static float subhunhuonum = 0;

    /// <summary>
    /// The duration in seconds of each stroke, in drawing order; a tap within one frame gives 0.
    /// </summary>
    public List<float> timers = new List<float>();

    /// <summary>
    /// Seconds spent drawing in the current drawing; the longer, the faster hunhuo drains.
    /// </summary>
    public float hunhuotime;

    /// <summary>
    /// True from a press on the canvas until its release, or, when the rune bag is full, until
    /// the full notice is closed (myfuwen.OnManFuWenClick).
    /// </summary>
    public bool isclick;

    // 符文背包上限
    private const int MaxFuWenNum = 60;

    // The canvas, as fractions of the screen: the area a stroke starts in and that
    // myscreenphoto captures (myfuwen sizes its textures to 0.88 x 0.47 of the screen).
    internal const float CanvasLeft = 0.06f, CanvasBottom = 0.265f, CanvasWidth = 0.88f, CanvasHeight = 0.47f;

    // Hunhuo per second in the first second of drawing; each further second adds this much again.
    private const float HunHuoPerSecond = 20f;
    // A stroke shorter than this (in screen pixels) is a dot, not a line.
    private const float MinStrokeLength = 20f;
    // A rune needs at least this many lines (myfuwen also wants 4 timed strokes).
    private const int MinLines = 4;

    private List<Vector3> currentStroke;
    private float spendCarry;

    private void Awake()
    {
        _instance = this;
        destoreStarke();
    }

    private void Update()
    {
        // Only the rune making page is a canvas.
        if (!Uimanager._instance.makeFuwenMemu.activeInHierarchy)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0) && OnCanvas(Input.mousePosition))
        {
            BeginStroke();
        }
        else if (currentStroke != null && Input.GetMouseButton(0))
        {
            ContinueStroke();
        }

        if (currentStroke != null && Input.GetMouseButtonUp(0))
        {
            EndStroke();
        }
    }

    private static bool OnCanvas(Vector3 point)
    {
        float x = point.x / Screen.width - CanvasLeft;
        float y = point.y / Screen.height - CanvasBottom;
        return x >= 0 && x <= CanvasWidth && y >= 0 && y <= CanvasHeight;
    }

    private void BeginStroke()
    {
        if (isclick)
        {
            return;
        }

        isclick = true;
        if (myfuwen._instance.showfuwen.Count >= MaxFuWenNum)
        {
            // The press stays taken until the notice is closed.
            myfuwen._instance.manfuwenMemu.SetActive(true);
            return;
        }

        if (GameSetting.hunhuonum <= 0)
        {
            isclick = false;
            myfuwen._instance.hunhuobuzuMemu.SetActive(true);
            return;
        }

        currentStroke = new List<Vector3>();
        currentStroke.Add(Input.mousePosition);
        timers.Add(0f);
    }

    private void ContinueStroke()
    {
        timers[timers.Count - 1] += Time.deltaTime;
        Vector3 point = Input.mousePosition;
        if ((point - currentStroke[currentStroke.Count - 1]).sqrMagnitude > 0f)
        {
            currentStroke.Add(point);
        }

        SpendHunHuo();
    }

    private void EndStroke()
    {
        strokes.Add(currentStroke);
        currentStroke = null;
        isclick = false;
    }

    /// <summary>
    /// Drains hunhuo at HunHuoPerSecond times (1 + whole seconds drawn so far); when it runs out
    /// the stroke ends and the shortage notice opens.
    /// </summary>
    private void SpendHunHuo()
    {
        hunhuotime += Time.deltaTime;
        spendCarry += HunHuoPerSecond * (1 + (int)hunhuotime) * Time.deltaTime;
        int spend = (int)spendCarry;
        spendCarry -= spend;
        if (spend > GameSetting.hunhuonum)
        {
            spend = GameSetting.hunhuonum;
        }

        GameSetting.hunhuonum -= spend;
        subhunhuonum -= spend;
        myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + "";
        Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
        if (GameSetting.hunhuonum <= 0)
        {
            EndStroke();
            myfuwen._instance.hunhuobuzuMemu.SetActive(true);
        }
    }

    /// <summary>
    /// The drawing passes when at least MinLines of its strokes are lines (long enough); dots and
    /// presses without moving do not count.
    /// </summary>
    public bool CheakStrokePoint()
    {
        int lines = 0;
        foreach (List<Vector3> stroke in strokes)
        {
            double length = 0;
            for (int i = 1; i < stroke.Count; i++)
            {
                length += System.Math.Sqrt((stroke[i] - stroke[i - 1]).sqrMagnitude);
            }

            if (length >= MinStrokeLength)
            {
                lines++;
            }
        }

        return lines >= MinLines;
    }

    /// <summary>
    /// Clears the drawing: its strokes, their timers and the drawing time.
    /// </summary>
    public void destoreStarke()
    {
        strokes.Clear();
        currentStroke = null;
        isclick = false;
        ClerTimers();
        hunhuotime = 0;
        spendCarry = 0;
    }

    public void ClerTimers()
    {
        timers.Clear();
    }
}
