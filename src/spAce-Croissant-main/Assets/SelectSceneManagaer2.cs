/*
 * Keeps a UI button selected on a menu screen so keyboard or pad input always has a target. Start
 * selects firstButton, and each frame Update puts the selection back on it if it was lost. Update
 * also steps up or down through Selectable navigation when the EventSystem is not sending
 * navigation events itself, and quits the application on Escape.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class SelectSceneManagaer2 : MonoBehaviour
{
    public GameObject firstButton;

    void Start()
    {
        // 初めに選択するButtonを設定
        EventSystem.current.SetSelectedGameObject(firstButton);
    }

    void Update()
    {
        // 選択しているボタンがなくなってしまった場合
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            // 選択状態にする
            EventSystem.current.SetSelectedGameObject(firstButton);
        }
        // EventSystemがナビゲーションを送らない場合に、上下キーで選択を切り替える
        if (!EventSystem.current.sendNavigationEvents && Input.GetKeyDown(KeyCode.UpArrow)) { SelectPreviousButton(); }
        // Both arrow checks require sendNavigationEvents to be off, so when the EventSystem
        // navigates on its own a key press does not move the selection a second time.
        if (!EventSystem.current.sendNavigationEvents && Input.GetKeyDown(KeyCode.DownArrow)) { SelectNextButton(); }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    void SelectPreviousButton()
    {
        var selected = EventSystem.current.currentSelectedGameObject;
        if (selected != null)
        {
            // FindSelectableOnUp follows the button's Navigation settings; a null result means
            // nothing lies above, and the current selection stays.
            var previousButton = selected.GetComponent<Selectable>().FindSelectableOnUp();
            if (previousButton != null)
            {
                EventSystem.current.SetSelectedGameObject(previousButton.gameObject);
            }
        }
    }

    void SelectNextButton()
    {
        var selected = EventSystem.current.currentSelectedGameObject;
        if (selected != null)
        {
            // Same as the upward case, using the downward neighbour from the Navigation settings.
            var nextButton = selected.GetComponent<Selectable>().FindSelectableOnDown();
            if (nextButton != null)
            {
                EventSystem.current.SetSelectedGameObject(nextButton.gameObject);
            }
        }
    }
}
