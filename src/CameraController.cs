/*
 * Moves the ProCamera2D camera each frame only while every touch is off the UI and in the top 70%
 * of the viewport. Any touch over a UI element or in the bottom 30% blocks the move, and so does
 * having no touch.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraController : MonoBehaviour
{

    bool AllowUpdate;


    void LateUpdate()
    {
        if (Input.touchCount == 0)
            return;

        AllowUpdate = true;

        for (int i = 0; i < Input.touchCount; i++)
        {
            if(!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId))
            {
                if (Camera.main.ScreenToViewportPoint(Input.GetTouch(i).position).y >= 0.3f)
                    continue;
            }

            AllowUpdate = false;
        }

        if (!AllowUpdate)
            return;

        ProCamera2D.Instance.Move(Time.deltaTime);
    }

}
