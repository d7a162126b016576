/// <summary>
/// Makes the attached Animation's clips loop, except "shoot", which plays once on higher layer 1,
/// then stops all playback at startup.
/// </summary>
[System.Serializable]
public class HeroAnimation : UnityEngine.MonoBehaviour {
    public void Start() {
        this.animation.wrapMode = UnityEngine.WrapMode.Loop;
        this.animation["shoot"].wrapMode = UnityEngine.WrapMode.Once;
        this.animation["shoot"].layer = 1;
        this.animation.Stop();
    }
}
