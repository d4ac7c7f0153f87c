using UnityEngine;
using System.Collections;

public class logo_script : MonoBehaviour {
    AsyncOperation async = null;    // 비동기 로딩

    uint nowprocess = 0;            // 로딩 퍼센티지

    /// <summary>
    /// Must run before _logocomplte is called, or async is still null there.
    /// </summary>
    void Start() {
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        // 여기서 씬 번호 넣어주세요
        async = Application.LoadLevelAsync(1);

        // 이거 false 해야지 코루틴반환을해도 바로 다음씬으로 안넘어감
        async.allowSceneActivation = false;

        // Does not finish until _logocomplte allows the scene to activate.
        yield return async;
    }
	//이 경우는 로고 보여준뒤 다음 씬으로 넘어갈 때 필요함
    public void _logocomplte()
    {
        // 실행되면 바로 다음씬 갈 수 있도록 bool값 true변경
        async.allowSceneActivation = true;
    }
}
