using DG.Tweening;
using UnityEngine;

/// <summary>
/// 摄像机控制: the run camera follows the player from behind and above. The combo pulls it back a
/// little, a flight lifts it (and the landing puts the saved view back), and the guzhen levels
/// look from the side. Where an enabled CamFollow is in the scene (the boss scenes), CamFollow
/// places the camera instead.
/// </summary>
public class cameracontrol : MonoBehaviour
{
    public static cameracontrol _instance;

    // Behind-the-player view (inspector values): y is the height above the player.
    public float y = 3.5f;
    private float mDistance = 6f;
    // The side view of the guzhen levels.
    public bool isguzhen;
    // The flight view tween (PlayerFlyCamera); playercontrol reads and clears it.
    public Tweener mycameratweenerview2;

    private const float LookHeight = 1f;
    private const float GuzhenSide = 5f;
    private const float ComboPullBack = 0.5f;
    private const float ComboViewTime = 0.5f;
    private const float FlyRise = 4f;
    private const float FlyPullBack = 4f;
    private const float FlyViewTime = 1f;
    private const float LandViewTime = 0.5f;
    private const float ChangeViewTime = 1f;

    private float mBaseDistance;
    private float mComboDistance;
    private Tweener mCameraTw;
    private float mSavedY;
    private float mSavedDistance;
    private Tweener mChangeTw;
    private Vector3 mChangeFrom;
    private float mChangeBlend = 1f;

    void Awake()
    {
        _instance = this;
        mBaseDistance = mDistance;
        mComboDistance = mDistance;
        mSavedY = y;
        mSavedDistance = mDistance;
    }

    void LateUpdate()
    {
        if (playercontrol._instance == null)
        {
            return;
        }
        if (CamFollow._instance != null && CamFollow._instance.isActiveAndEnabled)
        {
            return;
        }
        Vector3 target = playercontrol._instance.transform.position;
        Vector3 offset = ViewOffset();
        if (mChangeBlend < 1f)
        {
            offset = Vector3.Lerp(mChangeFrom, offset, mChangeBlend);
        }
        transform.position = target + offset;
        transform.LookAt(target + Vector3.up * LookHeight);
    }

    /// <summary>
    /// Follows the combo: each combo tier (15, 30, 60, 100, as the score tiers) pulls the camera
    /// back a little further; a reset combo brings it in again.
    /// </summary>
    public void MyCameraMove()
    {
        int lianji = playercontrol._instance.num_lianji;
        int tier = 0;
        if (lianji >= 100)
        {
            tier = 4;
        }
        else if (lianji >= 60)
        {
            tier = 3;
        }
        else if (lianji >= 30)
        {
            tier = 2;
        }
        else if (lianji >= 15)
        {
            tier = 1;
        }
        float distance = mBaseDistance + tier * ComboPullBack;
        if (distance == mComboDistance)
        {
            return;
        }
        mComboDistance = distance;
        ChangeView(y, distance, ComboViewTime);
    }

    /// <summary>
    /// The flight view: the camera rises and falls back over a second.
    /// </summary>
    public void PlayerFlyCamera()
    {
        cameramovedoKill2();
        float fromY = y;
        float fromDistance = mDistance;
        mycameratweenerview2 = DOTween.To(() => 0f, k =>
        {
            y = Mathf.Lerp(fromY, fromY + FlyRise, k);
            mDistance = Mathf.Lerp(fromDistance, fromDistance + FlyPullBack, k);
        }, 1f, FlyViewTime);
    }

    public void saveMyCameraParameter()
    {
        mSavedY = y;
        mSavedDistance = mDistance;
    }

    /// <summary>
    /// Puts back the view saved before the flight.
    /// </summary>
    public void loadMyCameraParameter()
    {
        ChangeView(mSavedY, mSavedDistance, LandViewTime);
    }

    public void cameramovedoKill()
    {
        if (mCameraTw != null)
        {
            mCameraTw.Kill();
        }
        mCameraTw = null;
    }

    public void cameramovedoKill2()
    {
        if (mycameratweenerview2 != null)
        {
            mycameratweenerview2.Kill();
        }
    }

    /// <summary>
    /// A level changes between the behind view and the guzhen side view: the camera swings over
    /// to the view that isguzhen asks for (the callers set isguzhen right after this call).
    /// </summary>
    public void ChangerCamera()
    {
        if (playercontrol._instance == null)
        {
            return;
        }
        if (mChangeTw != null)
        {
            mChangeTw.Kill();
        }
        mChangeFrom = transform.position - playercontrol._instance.transform.position;
        mChangeBlend = 0f;
        mChangeTw = DOTween.To(() => mChangeBlend, b => mChangeBlend = b, 1f, ChangeViewTime);
    }

    private Vector3 ViewOffset()
    {
        if (isguzhen)
        {
            return new Vector3(GuzhenSide, y, -mDistance * 0.5f);
        }
        return new Vector3(0f, y, -mDistance);
    }

    private void ChangeView(float toY, float toDistance, float time)
    {
        cameramovedoKill();
        float fromY = y;
        float fromDistance = mDistance;
        mCameraTw = DOTween.To(() => 0f, k =>
        {
            y = Mathf.Lerp(fromY, toY, k);
            mDistance = Mathf.Lerp(fromDistance, toDistance, k);
        }, 1f, time);
    }
}
