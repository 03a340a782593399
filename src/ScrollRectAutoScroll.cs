/*
 * Scrolls the attached ScrollRect downward at a steady rate and jumps back to the top near the
 * end, pausing while the user drags. Each enable restores the position captured in Awake and
 * starts scrolling after firstDelay; ending a drag restarts it after otherDelay. The coroutine is
 * started by name so that StopCoroutine with the same string can stop it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

[RequireComponent(typeof(ScrollRect))]
public class ScrollRectAutoScroll : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    ScrollRect scrollRect;
    Vector2 startNormalizedPos;

    public float firstDelay = 3;
    public float otherDelay = 1.5f;
    public float autoScrollSpeed = 0.25f;

    void Awake()
    {
        scrollRect = GetComponent<ScrollRect>();
        startNormalizedPos = scrollRect.normalizedPosition;
    }

    void OnEnable()
    {
        scrollRect.normalizedPosition = startNormalizedPos;
        StartCoroutine("CreditsAutoScroll", firstDelay);
    }

    void OnDisable()
    {
        StopCoroutine("CreditsAutoScroll");
    }

    IEnumerator CreditsAutoScroll(float delay)
    {
        yield return new WaitForSeconds(delay);

        // Only y moves, toward 0 at the bottom; x stays at its value from when scrolling began.
        Vector2 targetVect = new Vector2(scrollRect.normalizedPosition.x, 0);
        while (true)
        {
            // The step is in normalized units, so speed 0.25 covers a quarter of the range per
            // second and a full pass takes about 4 seconds.
            scrollRect.normalizedPosition = Vector2.MoveTowards(scrollRect.normalizedPosition, targetVect, Time.deltaTime * autoScrollSpeed);
            // Wrapping at 0.01 rather than 0 sends the view back to the top just before it reaches
            // the end.
            if (scrollRect.normalizedPosition.y <= 0.01f)
            {
                scrollRect.normalizedPosition = new Vector2(scrollRect.normalizedPosition.x, 1);
            }
            yield return null;
        }
    }

    public void OnBeginDrag(PointerEventData data)
    {
        StopCoroutine("CreditsAutoScroll");
    }

    public void OnEndDrag(PointerEventData data)
    {
        StartCoroutine("CreditsAutoScroll", otherDelay);
    }
}
