/*
 * Drives a coin that plays its glow flipbook every frame and, on request, flies to a target over 3
 * seconds. When iTween finishes the move, it calls AnimationEnd, which passes the coin back to the
 * spawn manager's OnRecycle.
 */
using UnityEngine;
using PrinoTor.Obnonex.LKPY;

public class CoinController : MonoBehaviour
{
    public AnimationSprite aniPlay;

    private void Update()
    {
        //播放外边闪光动画
        aniPlay.PlayAnimationSprite();
    }

    /// <summary>
    /// 金币上天。
    /// </summary>
    public void MoveToCoinEndPosition(Vector3 endPosition)
    {
        //金币开始移动
        iTween.MoveTo(gameObject, iTween.Hash("position", endPosition, "easeType", iTween.EaseType.easeInOutCubic, "time", 3f, "oncomplete", "AnimationEnd"));

    }
    void AnimationEnd()
    {
        LYPYGameSpawnManager.Instance.OnRecycle(gameObject);
    }
}
