// Stand-in for the SimpleScrollSnap asset (DanielLochner.Assets.SimpleScrollSnap): pages through the
// children of its ScrollRect's content, each child a page, by moving the content so that the page's
// anchored x sits at the content's origin; a transition to a page goes at a speed or over a duration.
using UnityEngine;
using UnityEngine.UI;

namespace DanielLochner.Assets.SimpleScrollSnap
{
    public class SimpleScrollSnap : MonoBehaviour
    {
        /// <summary>The share of the way left that a speed transition covers in a second.</summary>
        [SerializeField] private float automaticTransitionSpeed = 10f;

        private float transitionDuration = -1f;
        private bool transitioning;
        private float transitionFrom;
        private float transitionTime;

        /// <summary>The page shown, or being moved to.</summary>
        public int HorizontalPage { get; private set; }

        private RectTransform Content => GetComponent<ScrollRect>().content;

        /// <summary>Shows the page at once (clamped to the pages there are).</summary>
        public void SetPage(int page)
        {
            HorizontalPage = Clamp(page);
            transitioning = false;
            SetContentX(PageX());
        }

        /// <summary>Makes the next page the one to move to; the move starts now only if startTransition.</summary>
        public void SetNextPage(bool startTransition)
        {
            HorizontalPage = Clamp(HorizontalPage + 1);
            if (startTransition)
            {
                StartAutomaticTransition();
            }
        }

        /// <summary>Makes the previous page the one to move to; the move starts now only if startTransition.</summary>
        public void SetPreviousPage(bool startTransition)
        {
            HorizontalPage = Clamp(HorizontalPage - 1);
            if (startTransition)
            {
                StartAutomaticTransition();
            }
        }

        /// <summary>Transitions go at automaticTransitionSpeed.</summary>
        public void SetAutomaticTransitionSpeed()
        {
            transitionDuration = -1f;
        }

        /// <summary>Transitions take this many seconds (0: at once).</summary>
        public void SetAutomaticTransitionDuration(float duration)
        {
            transitionDuration = duration;
        }

        /// <summary>Moves the content to the page set, at the speed or over the duration set last.</summary>
        public void StartAutomaticTransition()
        {
            transitioning = true;
            transitionFrom = Content.anchoredPosition.x;
            transitionTime = 0f;
            Transition(0f);
        }

        private void Update()
        {
            if (transitioning)
            {
                Transition(Time.unscaledDeltaTime);
            }
        }

        private void Transition(float dt)
        {
            float target = PageX();
            float x = Content.anchoredPosition.x;
            transitionTime += dt;
            if (transitionDuration >= 0f)
            {
                x = transitionDuration > 0f && transitionTime < transitionDuration ? Mathf.Lerp(transitionFrom, target, transitionTime / transitionDuration) : target;
            }
            else
            {
                x = Mathf.Abs(target - x) < 0.5f ? target : Mathf.Lerp(x, target, automaticTransitionSpeed * dt);
            }
            SetContentX(x);
            transitioning = x != target;
        }

        private int Clamp(int page) => Mathf.Clamp(page, 0, Mathf.Max(0, Content.childCount - 1));

        private float PageX()
        {
            RectTransform content = Content;
            return content.childCount == 0 ? 0f : -((RectTransform)content.GetChild(HorizontalPage)).anchoredPosition.x;
        }

        private void SetContentX(float x)
        {
            RectTransform content = Content;
            content.anchoredPosition = new Vector2(x, content.anchoredPosition.y);
        }
    }
}
