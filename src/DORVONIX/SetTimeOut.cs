/*
 * Provides a countdown component and static coroutine helpers for delayed or repeated calls.
 * Enabling the component resets m_Timer to timeBeforeDisable. Each frame Update subtracts the
 * frame time and raises onupdate, and once the timer drops below zero it disables itself and
 * raises ontimeout, so enabling it again restarts the countdown. The static methods only build
 * IEnumerators, which do nothing until passed to StartCoroutine on some MonoBehaviour.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

namespace DORVONIX
{
    public class SetTimeOut : MonoBehaviour
    {
        /// <summary>  
        /// 单位是秒  
        /// </summary>  
        public float timeBeforeDisable = 1;
        public UnityEvent ontimeout;
        public UnityEvent onupdate;
        public UnityEvent onenable;
        public UnityEvent ondisable;
        public UnityEvent onAwake;

        private float m_Timer;//剩余时间  

        private Text text;
        private void Start()
        {
        }
        private void Awake()
        {
            onAwake.Invoke();
        }

        public static IEnumerator CallWithDelay<T>(float delay, Action<T> call, T parameter)
        {
            yield return new WaitForSeconds(delay);
            call(parameter);
        }
        public static IEnumerator CallWithDelay(float delay, Action call)
        {
            yield return new WaitForSeconds(delay);
            call();
        }
        /// <summary>
        /// Runs call immediately, then again every delay seconds, until the coroutine is stopped or
        /// its GameObject is deactivated or destroyed.
        /// </summary>
        public static IEnumerator CallWithDelayEver(float delay, Action call)
        {


            while (true)
            {
                call();
                yield return new WaitForSeconds(delay);
            }

        }

        /// <summary>
        /// Waits before each call and passes the remaining count, so times 3 calls with 3, then 2,
        /// then 1. With times zero or less, only callback runs, one frame later.
        /// </summary>
        public static IEnumerator CallWithDelayTimes(float delay, int times, Action<int> call, Action callback = null)
        {
            while (times > 0)
            {
                yield return new WaitForSeconds(delay);
                call(times);
                times--;
            }
            yield return null;
            callback?.Invoke();
        }

        /// <summary>
        /// iffunc is checked before each wait, so if it turns false during the wait, call still
        /// runs once more before the loop ends.
        /// </summary>
        public static IEnumerator CallWithDelayIf(float delay, Func<bool> iffunc, Action call, Action callback = null)
        {
            while (iffunc())
            {
                yield return new WaitForSeconds(delay);
                call();
            }
            yield return null;
            callback?.Invoke();
        }

        private void OnEnable()
        {
            m_Timer = timeBeforeDisable;
            onenable.Invoke();
        }

        private void OnDisable()
        {
            ondisable.Invoke();
        }
        void Update()
        {
            m_Timer -= Time.deltaTime;
            onupdate.Invoke();
            // A timeBeforeDisable of zero goes negative on the first Update with a nonzero
            // deltaTime, so the timeout fires on that frame.
            if (m_Timer < 0)
            {
                enabled = false;
                ontimeout.Invoke();
            }
        }

        public void setText(Text text)
        {
            this.text = text;
            // A text already reading End is left as is. Otherwise the remaining seconds are shown
            // truncated toward zero, for example 2.7 shows 2.
            if (this.text.text == "End") { return; }
            text.text = ((int)m_Timer).ToString();
        }
    }
}
