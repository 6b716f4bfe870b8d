/*
 * Turns pointer presses and drags on this UI element into two cross-platform virtual axes, with
 * stick graphics that appear where the press lands. The drag offset is clamped to a quarter of the
 * base's world width and turned into a direction times a sensitivity, and values below minSens are
 * sent as zero. With holdAfterSwipe set, the last value stays on the axes for holdTime seconds
 * after a drag ends, and then it is cleared.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

[RequireComponent(typeof(NonDrawingGraphic))]
public class IOStick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Transform stickTransform, stickBaseTransform;
    [Header("Sticks size in mm")]
    public float stickBaseRealSize = 35f;
    public bool holdAfterSwipe = false;
    public float holdTime = .2f;
    public bool sendPressTime =  false;
    public string horizontalAxisName = "Horizontal";          // The name given to the horizontal axis for the cross platform input
    public string verticalAxisName = "Vertical";        // The name given to the vertical axis for the cross platform input
    public string pressTimeAxisName = "PressTime";
    public string tapButtonName = "PressStick";
    public string swipeButtonName = "SwipeStick";
    public float minSens = 0.1f;

    public bool debug = false;

    private CrossPlatformInputManager.VirtualAxis horizontalVirtualAxis; // A reference to the virtual axis as it is in the cross platform input
    private CrossPlatformInputManager.VirtualAxis verticalVirtualAxis; // A reference to the virtual axis as it is in the cross platform input
    

    private float pressTime;

    private bool pressed = false;
    private Vector3 stickPos;

    private void Awake()
    {
        // Any axes already registered under these names are removed first, so the fresh axes
        // created next take their place.
        CrossPlatformInputManager.UnRegisterVirtualAxis(horizontalAxisName);
        CrossPlatformInputManager.UnRegisterVirtualAxis(verticalAxisName);
        CreateVirtualAxes();
        // Each Awake enlarges both graphics by 1.5 times their authored size.
        stickBaseTransform.GetComponent<RectTransform>().sizeDelta *= 1.5f;
        stickTransform.GetComponent<RectTransform>().sizeDelta *= 1.5f;
    }

    private void OnEnable()
    {
        // Awake runs before OnEnable, so the axes exist here; zeroing them keeps a re-enabled
        // stick from reporting a stale direction.
        UpdateVirtualAxes(Vector2.zero);
    }

    private void CreateVirtualAxes()
    {
        // create new axes
        horizontalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(horizontalAxisName);
        CrossPlatformInputManager.RegisterVirtualAxis(horizontalVirtualAxis);
        verticalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(verticalAxisName);
        CrossPlatformInputManager.RegisterVirtualAxis(verticalVirtualAxis);
        hold = false;
        UpdateVirtualAxes(Vector2.zero);
    }


    private void UpdateVirtualAxes(Vector2 value)
    {
        ApplySens(ref value);
        horizontalVirtualAxis.Update(value.x);
        verticalVirtualAxis.Update(value.y);
    }

    // this will apply only the minimum move sens
    private void ApplySens(ref Vector2 value)
    {
        // Any value whose length is below minSens becomes zero. For example, 0.05 with the default
        // 0.1 is zeroed. In non-analog mode the length is always 1 or 0, so this never trims it.
        if (value.magnitude < minSens)
        {
            value = Vector2.zero;
        }
    }

    public void ClearAxis()
    {
        pressed = false;
        stickTransform.gameObject.SetActive(false);
        stickBaseTransform.gameObject.SetActive(false);
        // Clearing hold here stops frozen axes from blocking later drags, but a pending
        // ReleaseStick will still zero the axes when it fires.
        hold = false;
    }

    public void OnPointerDown(PointerEventData data)
    {
        pressed = true;
        stickBaseTransform.gameObject.SetActive(true);
        stickTransform.gameObject.SetActive(true);
        stickTransform.position = data.position;
        stickBaseTransform.position = data.position;

        pressTime = Time.time;
    }
    bool dragged;
    public void OnBeginDrag(PointerEventData eventData)
    {
        dragged = true;
    }

    Vector2 debugDeltaRaw;
    float maxMagnitude;
    bool hold;
    float analogSens;
    public bool isAnalog;
    void OnGUI()
    {
        if (!debug)
            return;
        GUI.TextField(new Rect(10, 200, 200, 20), ("deltaRaw : " + debugDeltaRaw));
        GUI.TextField(new Rect(10, 220, 200, 20), ("maxMagnitude : " + maxMagnitude));
        GUI.TextField(new Rect(10, 240, 200, 20), ("analogSens: " + analogSens));
    }

    public void OnDrag(PointerEventData data)
    {
        Vector2 deltaRaw = data.position - data.pressPosition;
        // The reach is a quarter of the base's width in world units. For example, a width of 100
        // at scale 1 gives 25, so an offset of (30,40) is clamped to (15,20).
        maxMagnitude = (stickBaseTransform.GetComponent<RectTransform>().sizeDelta.x * stickBaseTransform.lossyScale.x)/4;
        if (deltaRaw.magnitude > maxMagnitude)
        {
            deltaRaw = Vector3.ClampMagnitude(deltaRaw, maxMagnitude);
        }

        if (debug)
            debugDeltaRaw = deltaRaw;
        if (isAnalog)
            analogSens = deltaRaw.magnitude / maxMagnitude;
        else
            analogSens = 1;
        stickTransform.position = data.pressPosition + deltaRaw;
        // While a hold is active, the graphic keeps following the finger but the axes keep the
        // value they had when the drag ended.
        if (hold)
            return;
        if (deltaRaw.magnitude > 0)
            UpdateVirtualAxes(deltaRaw.normalized * analogSens);
        else
            UpdateVirtualAxes(Vector2.zero);
    }

    public void OnEndDrag(PointerEventData data)
    {
        dragged = false;
        HoldStick();
        if (hold)
            return;
        // Without holdAfterSwipe, hold stays false and the axes return to zero as soon as the drag
        // ends.
        UpdateVirtualAxes(Vector2.zero);
    }

    public void OnPointerUp(PointerEventData data)
    //Called by a BaseInputModule method
    {
        // Releasing hides the graphics but leaves the axes alone, because OnEndDrag or
        // ReleaseStick resets them.
        pressed = false;

        stickTransform.gameObject.SetActive(false);
        stickBaseTransform.gameObject.SetActive(false);
    }

    void HoldStick()
    {
        if (!holdAfterSwipe)
            return;
        hold = true;
        // Invoke finds the method by its name, so renaming ReleaseStick would leave the hold in
        // place until ClearAxis is called.
        Invoke("ReleaseStick", holdTime);
    }

    void ReleaseStick()
    {
        hold = false;
        UpdateVirtualAxes(Vector2.zero);
    }
}
