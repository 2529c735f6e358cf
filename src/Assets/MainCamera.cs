using System;
using System.Collections;
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    const float moveSpeed = 2.4f;
    const float rotationSpeed = 2.2f;
    const float maxLeftAngle = 25f;   // Máximo ángulo con el cual se puede ver del lado izquierdo
    const float maxRightAngle = -25f; // Máximo ángulo con el cual se puede ver del lado derecho
    public GameObject camRig;        // Game object que rota y permite hacer la cámara móvil
    public GameObject hourArrow;
    public GameObject minuteArrow;
    public GameObject secondArrow;
    Quaternion camRigNewQuat;        // Cuaternión de rotación del cam rig
    Vector3 camRigNewPos;            // Nueva poisición del Cam rig
    Vector3 newPosition;             // Si el móvil está vertical, la cámara se ajusta hacia atrás
    float camOffsetFactor = 0.5f;    // Factor de desplazamiento de la cámara [0.0, 1.0]. 1.0 Muestra la escena por la derecha
    Quaternion camRigCenterQuat = new Quaternion(0f,0f,0f,1f); // Cuaternión del CammRig cuando la cámara está en el medio
    Vector3 camRigCenterPos = new Vector3(76.60255f, 0f, 0f); // Posición del CammRig cuando la cámara está en el medio
    bool verticalOrientation = true;

#region Awake Start Update
    void Awake(){
        Application.targetFrameRate = 45;
    }

    IEnumerator Start(){
        camRigNewQuat = camRigCenterQuat;
        camRigNewPos = camRigCenterPos;
        // This keeps the current position. Because verticalOrientation starts true, a portrait
        // screen keeps it until the first orientation change.
        newPosition = transform.localPosition;

        while (true) {
            DateTime date = DateTime.Now;
            // Hours 0 and 12 both map to 0, and 13 maps to 1.
            int hour = date.Hour % 12;
            int minute = date.Minute;
            int second = date.Second;

            // The hand moves 30° per hour plus half a degree per minute, using integer division,
            // so 3:45 gives 90 + 22 = 112°.
            hourArrow.transform.rotation = Quaternion.AngleAxis(hour * 30 + minute/2, Vector3.left);
            minuteArrow.transform.rotation = Quaternion.AngleAxis(minute * 6, Vector3.left);
            secondArrow.transform.rotation = Quaternion.AngleAxis(second * 6, Vector3.left);

            // Refreshed five times a second, so the second hand lags by at most 0.2 s.
            yield return new WaitForSeconds(.2f);
        }
    }

    public void LateUpdate(){
        // t is a fixed fraction of the remaining gap each frame, so easing speed depends on frame
        // rate (about 0.049 at 45 fps).
        camRig.transform.rotation = Quaternion.Slerp(camRig.transform.rotation, camRigNewQuat, rotationSpeed * Time.deltaTime);
        camRig.transform.position = Vector3.Slerp(camRig.transform.position, camRigNewPos, moveSpeed * Time.deltaTime);

        // Se desplaza ligeramente la cámara cuando se cambia la perspectiva del móvil
        if( verticalOrientation != (Screen.width < Screen.height) ){
            verticalOrientation = !verticalOrientation;
            if (verticalOrientation) {
                newPosition = new Vector3 (-104.4505f, 0f, 0f);
            } else {
                newPosition = new Vector3 (-54.51686f, 6.930984f, 0f);
            }
        }
        transform.localPosition = Vector3.Slerp(transform.localPosition, newPosition, moveSpeed * Time.deltaTime);
    }
#endregion Awake Start Update

#region Public Methods
    // Sets the camera offset
    public void SetCamOffset(string offset){
        float offsetFactor;
        if(!float.TryParse(offset, out offsetFactor)){
            return;
        }
        // The value is not clamped here, so a factor of 2 gives -75°.
        camOffsetFactor = offsetFactor;

        RefreshQuat();
    }

    public void RefreshQuat(){
            // Interpolates from maxLeftAngle to maxRightAngle: a factor of 0 gives 25°, 0.5 gives
            // 0° and 1 gives -25°.
            float angle = maxLeftAngle + ((maxRightAngle-maxLeftAngle)*camOffsetFactor);
            camRigNewQuat = camRigCenterQuat * Quaternion.AngleAxis(angle, Vector3.up);
    }

    // Simula un deslizamiento de la cámara para poder probarlo en pc
    public void SetSimulateCamOffset(string swipe){
        if(swipe == "Right") {
            camOffsetFactor -= 0.25f;
        }else if(swipe == "Left") {
            camOffsetFactor += 0.25f;
        }

        // Clamped to [0, 1]; from 0.5, two swipes reach either edge.
        camOffsetFactor = camOffsetFactor < 0f ? 0f : camOffsetFactor > 1f ? 1f : camOffsetFactor;
        RefreshQuat();
    }

    // Sets the fps level that is used
    public void SetFPSLevel(string levelString){
        int level;
        if(!int.TryParse(levelString, out level)){
            return;
        }

        int fps;
        switch(level){
        case 1:
            fps = 20;
            break;
        case 3:
            fps = 60;
            break;
        // Level 2 and any other number fall back to 40 fps.
        default:
            fps = 40;
            break;
        }
        Application.targetFrameRate = fps;
    }
#endregion Public Methods
}
