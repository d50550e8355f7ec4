/*
 * Turns presses and drags on a UI image into a direction vector and stores it in direccionentrada
 * for other code to read. The child knob moves to match the direction. Releasing zeroes the
 * direction, recenters the knob and makes both images transparent, and pressing makes them opaque
 * again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JoystickVirtual : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler {

    private Image imagenfondo;
    private Image imagenjoystick;
        public Vector3 direccionentrada;
        
    /// <summary>
    /// Needs an Image on this object and on its first child, the knob; both are cached here before
    /// any pointer event uses them.
    /// </summary>
    void Start () {
        imagenfondo = GetComponent<Image>();
        imagenjoystick = transform.GetChild(0).GetComponent<Image>();
        
    }

    public void OnDrag(PointerEventData ped)
    {
        Vector2 pos; // para depliegar los datos del fondo
        // pedimos informacion a unity para transformarlo en datos de cordenadas
        if(RectTransformUtility.ScreenPointToLocalPointInRectangle(imagenfondo.rectTransform,ped.position,ped.pressEventCamera,out pos))
        {
            // Dividing by the size gives the point as a fraction of the background; with a
            // lower-left pivot this spans 0 to 1.
            pos.x = pos.x /  imagenfondo.rectTransform.sizeDelta.x;
            pos.y = pos.y /  imagenfondo.rectTransform.sizeDelta.y;



            // Maps 0..1 to -1..1, e.g. a point at 75% width and 50% height gives (0.5, 0); a
            // corner such as (1, 1) has magnitude about 1.41 and is normalized below to about
            // (0.71, 0.71).
            direccionentrada = new Vector3(pos.x * 2 - 1, pos.y * 2 - 1);
            direccionentrada = (direccionentrada.magnitude > 1.0f) ? direccionentrada.normalized : direccionentrada;

            // The knob travels at most a third of the background's size from its anchor.
            imagenjoystick.rectTransform.anchoredPosition = new Vector3(direccionentrada.x * (imagenfondo.rectTransform.sizeDelta.x / 3),
                                                           direccionentrada.y * (imagenfondo.rectTransform.sizeDelta.y / 3),
                                                           0.0f);
        }
        
    }

    public void OnPointerDown(PointerEventData ped)
    {
        // Running the drag logic on press lets a tap with no movement still set a direction.
        OnDrag(ped);
        Colorear();
        
    }

    public void OnPointerUp(PointerEventData ped)
    {
        Desvanecer();
        direccionentrada = Vector3.zero;
        imagenjoystick.rectTransform.anchoredPosition = direccionentrada; // globo vuelve a la posicion inicial
    }

    void Desvanecer()
    {
        Color Colorf = imagenfondo.color;
        Color Colorj = imagenjoystick.color;
        Colorf.a = 0;
        Colorj.a = 0;
        imagenfondo.color = Colorf;
        imagenjoystick.color=Colorj;
        
    }

    void Colorear()
    {
        Color Colorf = imagenfondo.color;
        Color Colorj = imagenjoystick.color;
        Colorf.a = 1;
        Colorj.a = 1;
        imagenfondo.color = Colorf;
        imagenjoystick.color = Colorj;
    }

}
