// Stand-in for DOTween (DG.Tweening): a small working replacement; each tween is a script on an
// object of its own, stepped a frame at a time.
using System;
using UnityEngine;

namespace DG.Tweening;

public delegate void TweenCallback();

public enum RotateMode { Fast }

public class Tween : MonoBehaviour
{
    Action<float> apply;
    float duration, elapsed;
    TweenCallback onComplete;

    internal static Tween Run(float duration, Action<float> apply)
    {
        Tween tween = new GameObject("Tween").AddComponent<Tween>();
        tween.duration = duration;
        tween.apply = apply;
        return tween;
    }

    public Tween OnComplete(TweenCallback action)
    {
        onComplete = action;
        return this;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // Progress here is linear, whereas DOTween's default ease is OutQuad.
        apply(Math.Min(1, elapsed / duration));
        if (elapsed >= duration)
        {
            gameObject.SetActive(false);
            onComplete?.Invoke();
        }
    }
}

public static class ShortcutExtensions
{
    static float Lerp(float a, float b, float t) => a * (1 - t) + b * t;
    static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));

    public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
    {
        Vector3 start = target.position;
        return Tween.Run(duration, t => target.position = Lerp(start, endValue, t));
    }

    public static Tween DOMoveY(this Transform target, float endValue, float duration)
    {
        float start = target.position.y;
        return Tween.Run(duration, t => target.position.y = Lerp(start, endValue, t));
    }

    public static Tween DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
    {
        Vector3 start = target.rotation.eulerAngles;
        // Lerps Euler angles component by component, unlike DOTween, which rotates between
        // quaternions.
        return Tween.Run(duration, t => target.rotation = Quaternion.Euler(Lerp(start, endValue.eulerAngles, t)));
    }

    public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) => target.DORotateQuaternion(Quaternion.Euler(endValue), duration);

    public static Tween DOFieldOfView(this Camera target, float endValue, float duration)
    {
        float start = target.fieldOfView;
        return Tween.Run(duration, t => target.fieldOfView = Lerp(start, endValue, t));
    }
}
