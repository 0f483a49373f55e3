/*
 * Shows one of three level panels, chosen by kacta, which the next and back buttons step up or
 * down. Update reapplies panel visibility and button interactability every frame and clamps kacta
 * to the range 1 to 3. Levels and the main menu are loaded by scene name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectController : MonoBehaviour
{
    public GameObject LevelOnePanel, LevelTwoPanel, LevelThreePanel;
    public Button nextbutton , backButton;
    public int kacta;
    // Start is called before the first frame update
    void Start()
    {
        kacta = 1;
        LevelOnePanel.SetActive(true);
        LevelTwoPanel.SetActive(false);
        LevelThreePanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Example: at kacta 2, pressing next sets it to 3, so the following frame shows only
        // LevelThreePanel and disables the next button.
        if(kacta == 1)
        {
            LevelOnePanel.SetActive(true);
            LevelTwoPanel.SetActive(false);
            LevelThreePanel.SetActive(false);
            backButton.interactable = false;
            nextbutton.interactable = true;
        }
        if (kacta == 2)
        {
            LevelOnePanel.SetActive(false);
            LevelTwoPanel.SetActive(true);
            LevelThreePanel.SetActive(false);
            backButton.interactable = true;
            nextbutton.interactable = true;
        }
        if(kacta == 3)
        {
            LevelOnePanel.SetActive(false);
            LevelTwoPanel.SetActive(false);
            LevelThreePanel.SetActive(true);
            backButton.interactable = true;
            nextbutton.interactable = false;
        }

        // Clamping runs after the panel checks. A value outside 1 to 3 leaves the panels unchanged
        // for that frame and is corrected before the next one.
        if (kacta <= 1)
        {
            kacta = 1;
        }
        if (kacta >= 3)
        {
            kacta = 3;
        }
    }

    public void NextButton()
    {
        kacta++;
    }

    public void BackButton()
    {
        kacta--;
    }
    public void LevelOpen( string LevelNumber)
    {
        Application.LoadLevel(LevelNumber);
    }
    public void BackMainMenu()
    {
        Application.LoadLevel("MainMenu");
    }
}
