/*
 * Runs a four-button mode menu through the EventSystem's current selection. Each frame the
 * selected button is painted yellow and the others white. Pressing Space loads the scene name that
 * the inspector assigns to that button. The color change rewrites each button's ColorBlock
 * normalColor. An empty scene name logs an error and loads nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement; // シーンを切り替えるために必要

public class ModeSelectionManager : MonoBehaviour
{
    public Button mode1Button; // 一般モードボタン
    public Button mode2Button; // 2倍モードボタン
    public Button mode3Button;
    public Button mode4Button;

    private Color normalColor = Color.white; // デフォルト色
    private Color highlightedColor = Color.yellow; // 選択色
    
    // ロードしたいシーン名を入力
    public string SoloScene;
    public string SoloScene2;
    public string SoloScene3;
    public string SoloScene4;

    // Start is called before the first frame update
    void Start()
    {
         ResetButtonColors();
    }

    // Update is called once per frame
    void Update()
    {
        // When nothing is selected, the colors stay as they were and Space is ignored.
        GameObject selectedButton = EventSystem.current.currentSelectedGameObject;

        // 選択状態のボタンがあるか確認
        if (selectedButton != null)
        {
            // All four buttons are reset first, so the one selected before loses its yellow when
            // the selection moves.
            ResetButtonColors();
            Button selectedBtn = selectedButton.GetComponent<Button>();
            // The selected object may be another UI element with no Button; then nothing is
            // highlighted, but Space still reaches LoadSceneForSelectedButton, which matches none
            // of the four and does nothing.
            if (selectedBtn != null)
            {
                HighlightButton(selectedBtn);
            }

            // 必要に応じて、スペースキーでシーンを切り替え
            if (Input.GetKeyDown(KeyCode.Space))
            {
                LoadSceneForSelectedButton(selectedButton);
            }
        }
    }
     void ResetButtonColors()
    {
        ResetButtonColor(mode1Button);
        ResetButtonColor(mode2Button);
        ResetButtonColor(mode3Button);
        ResetButtonColor(mode4Button);
    }

    // ボタンの色をデフォルトにリセットする関数
    void ResetButtonColor(Button button)
    {
        ColorBlock colors = button.colors;
        colors.normalColor = normalColor; // 最初の色に戻す
        button.colors = colors;
    }

    // ボタンを黄色にする関数
    void HighlightButton(Button button)
    {
        ColorBlock colors = button.colors;
        colors.normalColor = highlightedColor; // 黄色に変更
        button.colors = colors;
    }

    // 選択されたボタンに基づいてシーンをロードする
    public void LoadSceneForSelectedButton(GameObject selectedButton)
    {
        // GameObjects are compared in order, so the first of the four buttons whose object is the
        // selection decides the scene.
        if (selectedButton == mode1Button.gameObject)
        {
            LoadScene(SoloScene);
        }
        else if (selectedButton == mode2Button.gameObject)
        {
            LoadScene(SoloScene2);
        }
        else if (selectedButton == mode3Button.gameObject)
        {
            LoadScene(SoloScene3);
        }
        else if (selectedButton == mode4Button.gameObject)
        {
            LoadScene(SoloScene4);
        }
    }
     // 指定したシーンをロードする
    void LoadScene(string sceneName)
    {
        // Null or empty names both count as unset here.
        if (!string.IsNullOrEmpty(sceneName))
        {
            SceneManager.LoadScene(sceneName);
        }
        else
        {
            Debug.LogError("シーン名が設定されていません！");
        }
    }
}
