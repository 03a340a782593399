/*
 * Holds up to three shotgun shells and refills them one at a time on a coroutine that ticks every
 * refreshRate seconds. Shots go through TryConsumeBullet, which succeeds only while a shell is
 * left. Both refills and shots raise OnRechargeRefresh so listeners can redraw, and
 * GetRechargeBulletProgress reports how far the current refill has come.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

namespace MrAsghar2.GamePlay
{
    public class ShotgunManager : MonoBehaviour
    {
        public UnityAction OnRechargeRefresh;

        public GameObject shootEffect;
        public Animator shootEffectAnim;

        private float elapsedTime;
        public float rechargeBulletTime = 15.0f;
        /// <summary>
        /// elapsedTime is advanced by this fixed step rather than by measured time.
        /// </summary>
        private float refreshRate = 0.1f;
        public int bullets { get; private set; }

        void Start()
        {
            bullets = 3;

            StartCoroutine("cRechargeBullet");
        }

        /// <summary>
        /// With the defaults 15 and 0.1, a shell is added after about 150 ticks and the timer goes
        /// back to 0. While below three shells, the event fires on every tick. At three shells the
        /// timer stops advancing.
        /// </summary>
        IEnumerator cRechargeBullet()
        {
            while (true)
            {
                if (bullets < 3)
                {
                    if (elapsedTime >= rechargeBulletTime)
                    {
                        bullets += 1;
                        elapsedTime = 0;
                    }
                    else
                    {
                        elapsedTime += refreshRate;
                    }

                    if (OnRechargeRefresh != null)
                    {
                        OnRechargeRefresh();
                    }
                }

                yield return new WaitForSeconds(refreshRate);
            }
        }

        public bool TryConsumeBullet()
        {
            if (bullets > 0)
            {
                bullets -= 1;
                if (OnRechargeRefresh != null)
                {
                    OnRechargeRefresh();
                }
                return true;
            }

            return false;
        }

        public void ShowShootEffect()
        {
            shootEffect.SetActive(true);
            shootEffectAnim.SetTrigger("Shoot");

            // The effect is hidden again after half a second through a name-based Invoke.
            Invoke("DeactiveShootEffect", 0.5f);
        }

        void DeactiveShootEffect()
        {
            shootEffect.SetActive(false);
        }

        /// <summary>
        /// Gives a value from 0 to about 1. It reads 0 at a full magazine, because the last refill
        /// reset elapsedTime.
        /// </summary>
        public float GetRechargeBulletProgress()
        {
            return elapsedTime / rechargeBulletTime;
        }
    }
}
