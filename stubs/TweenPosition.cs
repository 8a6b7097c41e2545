// Stand-in for the tween component of a UI package: when enabled it moves its transform's
// localPosition from `from` to `to` over `duration` seconds of game time.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;
    float elapsed;

    void OnEnable() => elapsed = 0;

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.localPosition = Vector3.Lerp(from, to, elapsed / duration);
    }
}
