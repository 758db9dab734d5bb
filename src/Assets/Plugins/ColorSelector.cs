/*
 * Builds a 16-swatch colour picker under the child UIGrid on Start. Each swatch is a named child
 * object with a tinted sprite, a collider and a UIButtonMessage that calls OnColorSelect on this
 * object. A click forwards the swatch's name to parentObject through functionName, tints
 * spriteButton with the matching colour and hides the whole picker. GetColorById holds the palette
 * that maps ids 0 to 15 to colours; it is public and static, so it can be called without an
 * instance.
 */
using UnityEngine;

public class ColorSelector : MonoBehaviour
{
    public UIBaseAtlas mAtlas;
    public GameObject parentObject = null;
    public string functionName;
    public UISlicedSprite spriteButton;

    // Use this for initialization
    void Start()
    {
        UIGrid grid = GetComponentInChildren<UIGrid>();

        // Ids run from 0 to 15 inclusive, matching the cases of GetColorById. If no child UIGrid
        // exists, grid is null and grid.transform throws.
        for (int i = 0; i <= 15; i++)
        {
            generateControl(grid.transform, i, grid.cellHeight); 
        }
    }

    private void generateControl(Transform parent, int idx, float deltaY)
    {
        // The name "Color_" + idx is the value OnColorSelect forwards and hands to
        // NGUITools.ParseIndex to get the colour back, so the index must stay in the name.
        GameObject buttonObj = new GameObject("Color_" + idx);
        buttonObj.transform.parent = parent;
        buttonObj.transform.localPosition = new Vector3(0, 0, -3);
        buttonObj.AddComponent<UIDragPanelContents>();
        buttonObj.transform.localScale = new Vector3(1f, 1f, 1f);

        UISprite spriteNum = NGUITools.AddWidget<UISprite>(buttonObj);
        spriteNum.atlas = mAtlas;
        spriteNum.transform.localScale = new Vector3(130f, 60f, 1f);
        // y equals idx * (1 - deltaY). With cellHeight 60, swatch 2 sits at 2 - 120 = -118 and
        // swatch 3 at 3 - 180 = -177, so each row steps down by cellHeight - 1.
        spriteNum.transform.localPosition = new Vector3(0, idx - idx * deltaY, 0);
        spriteNum.spriteName = "fled_istyle_5";
        spriteNum.color = GetColorById(idx);

        NGUITools.AddWidgetCollider(buttonObj);
        buttonObj.collider.isTrigger = false;

        // Clicks are routed by name to OnColorSelect on this picker object, not to the swatch
        // itself.
        UIButtonMessage btnMsg = buttonObj.AddComponent<UIButtonMessage>();
        btnMsg.target = gameObject;
        btnMsg.functionName = "OnColorSelect";

    }

    private void OnColorSelect(object sender)
    {
        if (parentObject != null)
        {
            // The cast assumes the message argument is the clicked swatch GameObject. parentObject
            // receives its name, such as "Color_5", not the colour value.
            parentObject.SendMessage(functionName, ((GameObject)sender).name);
        }

        if (spriteButton != null)
        {
            spriteButton.color = GetColorById(NGUITools.ParseIndex(((GameObject)sender).name));
        }

        // Deactivates the picker and all of its children, so it must be activated again before the
        // next choice. OnClose does the same without making a selection.
        gameObject.SetActiveRecursively(false);
    }

    public static Color32 GetColorById( int id ) {
        switch (id)
            {
                case 0:
                    return new Color32(255, 255, 255, 255);
                case 1:
                    return new Color32(128, 128, 128, 255);
                case 2:
                    return new Color32(0, 0, 0, 255);
                case 3:
                    return new Color32(128, 0, 0, 255);
                case 4:
                    return new Color32(209, 0, 0, 255);
                case 5:
                    return new Color32(224, 126, 0, 255);
                case 6:
                    return new Color32(255, 228, 0, 255);
                case 7:
                    return new Color32(119, 59, 19, 255);
                case 8:
                    return new Color32(33, 222, 33, 255);
                case 9:
                    return new Color32(15, 112, 15, 255);
                case 10:
                    return new Color32(0, 128, 128, 255);
                case 11:
                    return new Color32(43, 155, 211, 255);
                case 12:
                    return new Color32(27, 34, 171, 255);
                case 13:
                    return new Color32(108, 0, 255, 255);
                case 14:
                    return new Color32(145, 24, 130, 255);
                case 15:
                    return new Color32(217, 54, 158, 255);
                // Any id outside 0 to 15 falls back to white, the same colour as id 0.
                default:
                    return new Color32(255, 255, 255, 255);
            }
    }

    void OnClose()
    {
        gameObject.SetActiveRecursively(false);
    }
}
