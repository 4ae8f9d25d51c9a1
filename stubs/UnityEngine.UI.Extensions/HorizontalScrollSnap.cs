// Stand-in for Unity UI Extensions' HorizontalScrollSnap (pages are the children of the ScrollRect's content): not the real library.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    [RequireComponent(typeof(ScrollRect))]
    public class HorizontalScrollSnap : MonoBehaviour
    {
        [Serializable]
        public class SelectionPageChangedEvent : UnityEvent<int>
        {
        }

        public int StartingScreen = 0;

        public GameObject NextButton;

        public GameObject PrevButton;

        [SerializeField]
        private SelectionPageChangedEvent m_OnSelectionPageChangedEvent = new SelectionPageChangedEvent();

        private int currentPage = -1;

        public SelectionPageChangedEvent OnSelectionPageChangedEvent
        {
            get { return m_OnSelectionPageChangedEvent; }
            set { m_OnSelectionPageChangedEvent = value; }
        }

        public int CurrentPage
        {
            get { return currentPage >= 0 ? currentPage : Mathf.Clamp(StartingScreen, 0, Mathf.Max(PageCount - 1, 0)); }
        }

        private Transform Content
        {
            get
            {
                ScrollRect scrollRect = GetComponent<ScrollRect>();
                return scrollRect != null ? scrollRect.content : null;
            }
        }

        private int PageCount
        {
            get
            {
                Transform content = Content;
                return content != null ? content.childCount : 0;
            }
        }

        private void Awake()
        {
            HookButtons();
        }

        private void Start()
        {
            currentPage = CurrentPage;
            UpdateButton();
        }

        /// <summary>
        /// Only the page index, the button states and the event change here; the extension's
        /// GoToScreen also scrolls the content to that page.
        /// </summary>
        public void GoToScreen(int screenIndex)
        {
            if (screenIndex < 0 || screenIndex >= PageCount)
            {
                return;
            }
            currentPage = screenIndex;
            ToggleNavigationButtons();
            m_OnSelectionPageChangedEvent.Invoke(currentPage);
        }

        public void NextScreen()
        {
            if (CurrentPage < PageCount - 1)
            {
                GoToScreen(CurrentPage + 1);
            }
        }

        public void PreviousScreen()
        {
            if (CurrentPage > 0)
            {
                GoToScreen(CurrentPage - 1);
            }
        }

        /// <summary>
        /// This only reparents the page; the extension also lays the pages out again.
        /// </summary>
        public void AddChild(GameObject GO)
        {
            GO.transform.SetParent(Content, false);
            ToggleNavigationButtons();
        }

        public void UpdateButton()
        {
            HookButtons();
            ToggleNavigationButtons();
        }

        private void HookButtons()
        {
            Hook(NextButton, NextScreen);
            Hook(PrevButton, PreviousScreen);
        }

        private static void Hook(GameObject buttonObject, UnityAction action)
        {
            Button button = buttonObject != null ? buttonObject.GetComponent<Button>() : null;
            if (button == null)
            {
                return;
            }
            button.onClick.RemoveListener(action);
            button.onClick.AddListener(action);
        }

        private void ToggleNavigationButtons()
        {
            int page = CurrentPage;
            Button prev = PrevButton != null ? PrevButton.GetComponent<Button>() : null;
            Button next = NextButton != null ? NextButton.GetComponent<Button>() : null;
            if (prev != null)
            {
                prev.interactable = page > 0;
            }
            if (next != null)
            {
                next.interactable = page < PageCount - 1;
            }
        }
    }
}
