/*
 * Each frame casts a ray from the mouse. A left click on a hit object picks it up, unless it is
 * tagged "Player". The next click over any collider drops it. While held, the object follows the
 * cursor in x and y.
 */
using UnityEngine;

public class MouseDragScript : MonoBehaviour
{
    public Transform DraggedObj;
    Ray ray;
    RaycastHit hit;
    Vector3 offset;
    public bool isDragging = false;


    void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            if (Input.GetMouseButtonDown(0))
            {
                
                if(isDragging == false){
                    //while not dragging
                    isDragging = true;
                    DraggedObj = hit.transform;
                    // The offset keeps the grab point, so the object does not jump to the ray
                    // origin when picked up.
                    offset = DraggedObj.position - ray.origin;

                    if(DraggedObj.tag=="Player"){
                        isDragging = false;
                        DraggedObj = null;
                    }
                }
                else if(isDragging == true){
                    //while dragging
                    isDragging = false;
                    DraggedObj = null;
                }
                
            }
            if (DraggedObj)
            {
                // Keeping z holds the object in its depth plane. This runs only while the ray hits
                // a collider.
                DraggedObj.transform.position = new Vector3(ray.origin.x + offset.x, ray.origin.y + offset.y, DraggedObj.position.z);
            }
        }
    }
}
