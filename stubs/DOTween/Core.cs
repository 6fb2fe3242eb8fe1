// Stand-in for the DOTween plug-in: DG.Tweening.Core (TweenerCore, getter/setter delegates, the hidden runner, DOTweenAnimation enums).
using DG.Tweening.Plugins.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T2 startValue, endValue, changeValue;
        public TPlugOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;
        internal readonly ABSTweenPlugin<T1, T2, TPlugOptions> tweenPlugin;

        internal TweenerCore(ABSTweenPlugin<T1, T2, TPlugOptions> plugin, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, object target)
        {
            tweenPlugin = plugin;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration < 0f ? 0f : duration;
            this.target = target;
        }

        internal override void Startup()
        {
            startValue = tweenPlugin.ConvertToStartValue(this, getter());
            tweenPlugin.SetChangeValue(this);
        }

        internal override void Apply(float eased) { tweenPlugin.EvaluateAndApply(this, eased); }
    }

    // The hidden runner: one per world, created lazily by the tween manager.
    public class DOTweenComponent : MonoBehaviour
    {
        /// <summary>
        /// Only Update drives tweens in this stub, with Time.deltaTime as it stands. DOTween's own
        /// runner also advances tweens set to late or fixed update and scales time by
        /// DOTween.timeScale.
        /// </summary>
        void Update() { TweenManager.Update(Time.deltaTime); }
    }

    public enum DOTweenAnimationType
    {
        None, Move, LocalMove, Rotate, LocalRotate, Scale, Color, Fade, Text, PunchPosition, PunchRotation, PunchScale,
        ShakePosition, ShakeRotation, ShakeScale, CameraAspect, CameraBackgroundColor, CameraFieldOfView, CameraOrthoSize,
        CameraPixelRect, CameraRect, UIWidthHeight
    }
    public enum OnDisableBehaviour { None, Pause, Rewind, Kill, KillAndComplete, DestroyGameObject }
    public enum OnEnableBehaviour { None, Play, Restart, RestartFromSpawnPoint }
    public enum TargetType
    {
        Unset, Camera, CanvasGroup, Image, Light, RectTransform, Renderer, SpriteRenderer, Rigidbody, Rigidbody2D, Text, Transform,
        tk2dBaseSprite, tk2dTextMesh, TextMeshPro, TextMeshProUGUI
    }
}
