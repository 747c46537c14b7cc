/*
 * Keeps keyboard focus on the select menu. Start selects firstButton, and Update reselects it when
 * focus is lost and vertical input arrives. When the EventSystem is not sending navigation events,
 * the arrow keys move the selection through each Selectable's up and down neighbours; Escape
 * quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement; // シーンを切り替えるために必要

public class SelectSceneManager : MonoBehaviour
{
    public GameObject firstButton; // 最初にフォーカスを当てるボタン

    void Start()
    {
        // 最初のボタンにフォーカスを当てる
        EventSystem.current.SetSelectedGameObject(firstButton);
    }

    void Update()
    {
        // 何も選択されていない場合に、上下キーで再度最初のボタンにフォーカスを当てる
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            // GetAxisRaw is true on every frame the axis is held, while the arrow checks are true
            // only on the frame of the press.
            if (Input.GetAxisRaw("Vertical") != 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
            {
                EventSystem.current.SetSelectedGameObject(firstButton);
            }
        }

        // EventSystemがナビゲーションを送らない場合に、上下キーで選択を明示的に切り替える
        if (!EventSystem.current.sendNavigationEvents && Input.GetKeyDown(KeyCode.UpArrow))
        {
            SelectPreviousButton();
        }
        if (!EventSystem.current.sendNavigationEvents && Input.GetKeyDown(KeyCode.DownArrow))
        {
            SelectNextButton();
        }
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }

    // 上のボタンに移動する
    void SelectPreviousButton()
    {
        GameObject currentSelected = EventSystem.current.currentSelectedGameObject;
        if (currentSelected != null)
        {
            // FindSelectableOnUp follows the Selectable's navigation settings; a null result, as
            // at the top of the list, leaves the selection unchanged.
            Selectable previous = currentSelected.GetComponent<Selectable>().FindSelectableOnUp();
            if (previous != null)
            {
                EventSystem.current.SetSelectedGameObject(previous.gameObject);
            }
        }
    }

    // 下のボタンに移動する
    void SelectNextButton()
    {
        GameObject currentSelected = EventSystem.current.currentSelectedGameObject;
        if (currentSelected != null)
        {
            // Same as moving up, using the downward neighbour.
            Selectable next = currentSelected.GetComponent<Selectable>().FindSelectableOnDown();
            if (next != null)
            {
                EventSystem.current.SetSelectedGameObject(next.gameObject);
            }
        }
    }
}
