/*
 * Builds the level-0 tutorial overlay prefab and sets its UITutorialLevel0 fields directly. The
 * overlay has dark and white masks, a tutorial button placed under the white mask, an NPC group
 * with a character image and a speech bubble holding its text, and a hand whose icon carries its
 * own Canvas.
 */
using UnityEngine;
using UnityEngine.UI;

// The level-0 tutorial overlay (UIBattlerController.objCanvasTutorial): masks, the NPC with its text, the pointing hand.
public static class TutorialCanvas
{
    public static void Register()
    {
        GameObject canvas = Build.Prefab("Prefabs/UI/CanvasTutorial", typeof(Canvas), typeof(UITutorialLevel0));
        UITutorialLevel0 ui = canvas.GetComponent<UITutorialLevel0>();
        ui.canvasUI = canvas.GetComponent<Canvas>();
        ui.objMaskDark = Build.Node("MaskDark", canvas.transform, typeof(Image));
        ui.objMaskWhite = Build.Node("MaskWhite", canvas.transform, typeof(Image));
        ui.btTutorial = Build.Button("BtnTutorial", ui.objMaskWhite.transform);
        ui.objNPC = Build.Node("NPC", canvas.transform);
        // The NPC group starts inactive, so its character and bubble are hidden along with it.
        ui.objNPC.SetActive(false);
        ui.objNPCCHaracter = Build.Node("Character", ui.objNPC.transform, typeof(Image));
        ui.objTxt = Build.Node("Bubble", ui.objNPC.transform, typeof(Image));
        ui.txtNPC = Build.Text("TxtNPC", ui.objTxt.transform);
        ui.objHand = Build.Node("Hand", canvas.transform);
        ui.iconHand = Build.Node("IconHand", ui.objHand.transform, typeof(Canvas), typeof(Image));
    }
}
