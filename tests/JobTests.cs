using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// The player's collider, passed as the argument of every trigger message.
    /// </summary>
    readonly Collider player;
    readonly Text label;

    // The engine's state is static, so each test starts from an empty scene.
    public JobTests()
    {
        Host.ClearScene();
        PuertaScript7.doorKey = false;
        PuertaScript8.doorKey = false;
        player = new GameObject("Player").AddComponent<Collider>();
        label = new GameObject("TextPuertas", typeof(RectTransform)).AddComponent<Text>();
    }

    JoystickVirtual Joystick()
    {
        GameObject background = new GameObject("Fondo", typeof(RectTransform));
        // With the background at (100, 50), a pointer at (250, 150) becomes the local point (150,
        // 100), and one at (200, 100) becomes (100, 50).
        background.transform.position = new Vector3(100, 50);
        background.AddComponent<Image>().rectTransform.sizeDelta = new Vector2(200, 200);
        GameObject knob = new GameObject("Joystick", typeof(RectTransform));
        knob.transform.SetParent(background.transform);
        knob.AddComponent<Image>();
        JoystickVirtual joystick = background.AddComponent<JoystickVirtual>();
        // Runs Start before the test sends any pointer event.
        Host.RunFrame(0.02f);
        return joystick;
    }

    [Fact]
    public void PressDragAndReleaseSteerAndHideTheJoystick()
    {
        JoystickVirtual joystick = Joystick();
        Image knob = joystick.transform.GetChild(0).GetComponent<Image>();
        joystick.OnPointerDown(new PointerEventData { position = new Vector2(250, 150) });
        Assert.Equal((1f, 1f), (joystick.GetComponent<Image>().color.a, knob.color.a));
        Assert.Equal("(0.50, 0.00, 0.00)", joystick.direccionentrada.ToString());
        joystick.OnDrag(new PointerEventData { position = new Vector2(200, 100) });
        Assert.Equal("(0.00, -33.33)", knob.rectTransform.anchoredPosition.ToString());

        joystick.OnPointerUp(new PointerEventData());
        Assert.Equal((0f, 0f), (joystick.GetComponent<Image>().color.a, knob.color.a));
        Assert.Equal(Vector3.zero, joystick.direccionentrada);
        Assert.Equal(new Vector2(0, 0), knob.rectTransform.anchoredPosition);
    }

    [Fact]
    public void DragPastTheCornerStaysInTheUnitCircle()
    {
        JoystickVirtual joystick = Joystick();
        // The local point is (200, 200), a diagonal past the corner, and the assertion expects a
        // direction normalized to length 1.
        joystick.OnDrag(new PointerEventData { position = new Vector2(300, 250) });
        Assert.Equal("(0.71, 0.71, 0.00)", joystick.direccionentrada.ToString());
    }

    LinternaControlador Linterna(float charge)
    {
        LinternaControlador linterna = player.gameObject.AddComponent<LinternaControlador>();
        linterna.luz = new GameObject("Luz");
        linterna.textoduracion = label;
        linterna.objetomuerte = new GameObject("Muerte");
        linterna.duracionbateria = charge;
        linterna.duracionreoger = 30;
        // With this 0.25 s frame, a charge of 1 reads "0.75" in the test below.
        Host.RunFrame(0.25f);
        return linterna;
    }

    [Fact]
    public void TheBatteryDrainsToZeroAndEndsTheGame()
    {
        LinternaControlador linterna = Linterna(1);
        Assert.Equal("0.75", label.text);
        Assert.False(linterna.objetomuerte.activeSelf);
        // Two 1 s frames consume more than the remaining 0.75, and the label is expected to stop
        // at "0" rather than go negative.
        Host.RunFrame(1);
        Host.RunFrame(1);
        Assert.Equal("0", label.text);
        Assert.False(linterna.luz.activeSelf);
        Assert.True(linterna.objetomuerte.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void OnlyABatteryRechargesAndRelights()
    {
        LinternaControlador linterna = Linterna(0);
        // A collider without the "Bateria" tag must leave the charge at zero and the object in the
        // scene.
        player.gameObject.SendMessage("OnTriggerEnter", new GameObject("Piedra").AddComponent<Collider>());
        Host.RunFrame(1);
        Assert.Equal(0f, linterna.duracionbateria);
        Assert.NotNull(GameObject.Find("Piedra"));

        player.gameObject.SendMessage("OnTriggerEnter", new GameObject("Bateria") { tag = "Bateria" }.AddComponent<Collider>());
        Host.RunFrame(1);
        Assert.Equal(30f, linterna.duracionbateria);
        Assert.True(linterna.luz.activeSelf);
        Assert.Null(GameObject.Find("Bateria"));
    }

    [Fact]
    public void ContinuarRefillsAndIrMenuLoadsTheMenu()
    {
        LinternaControlador linterna = Linterna(0);
        linterna.Continuar();
        Assert.False(linterna.objetomuerte.activeSelf);
        Assert.Equal((1f, 60f), (Time.timeScale, linterna.duracionbateria));
        Assert.True(linterna.luz.activeSelf);
        // Emptying the charge again and running a frame puts the game back in its dead state, so
        // the last assertion checks that IrMenu sets timeScale back to 1.
        linterna.duracionbateria = 0;
        Host.RunFrame(1);
        linterna.IrMenu();
        Assert.Equal((1f, "cargamenu"), (Time.timeScale, SceneManager.GetActiveScene().name));
    }

    NavMeshAgent Momo(float z)
    {
        NavMeshAgent agent = new GameObject("Momo").AddComponent<NavMeshAgent>();
        agent.gameObject.AddComponent<Momo>().Player = player.transform;
        player.transform.position = new Vector3(0, 0, z);
        Host.RunFrame(0.1f);
        return agent;
    }

    [Fact]
    public void TheEnemyChasesForGoodOnceThePlayerComesNear()
    {
        // A distance of 15 is close enough to start the chase; the test below shows that 15.5 is
        // not.
        NavMeshAgent agent = Momo(15);
        Assert.Equal(new Vector3(0, 0, 15), agent.destination);
        // The destination is still expected to follow after the player moves 100 units away.
        player.transform.position = new Vector3(0, 0, 100);
        Host.RunFrame(0.1f);
        Assert.Equal(player.transform.position, agent.destination);
    }

    [Fact]
    public void NoChaseBeyondDistanciaPersegir()
    {
        Assert.Equal(Vector3.zero, Momo(15.5f).destination);
    }

    void Inside(Component target, bool tap, float seconds = 0.02f)
    {
        // Enter followed by Stay matches what Unity sends on the first physics step inside a
        // trigger.
        target.gameObject.SendMessage("OnTriggerEnter", player);
        target.gameObject.SendMessage("OnTriggerStay", player);
        if (tap)
        {
            Host.PressKey(KeyCode.Mouse0);
        }
        Host.RunFrame(seconds);
    }

    void DoorJob(Component key, Component door, string keyText, string lockedText, float openY)
    {
        Inside(door, false);
        Assert.Equal(lockedText, label.text);
        door.gameObject.SendMessage("OnTriggerExit", player);
        // Leaving the trigger is expected to clear the label.
        Assert.Equal("", label.text);

        Inside(key, false);
        Assert.Equal(keyText, label.text);
        Inside(key, true);
        Assert.Equal("", label.text);
        // The tapped key is expected to be gone, whether destroyed or deactivated, since Find
        // skips both.
        Assert.Null(GameObject.Find("Llave"));

        Inside(door, false);
        Assert.Equal("Toca la puerta para abrir.", label.text);
        // After a 0.2 s frame with a tap, the door is expected to have turned 40 degrees, compared
        // to one decimal place.
        Inside(door, true, 0.2f);
        Assert.Equal(40f, Quaternion.Angle(Quaternion.identity, door.transform.rotation), 1);
        // One more second without a tap is expected to finish the turn to exactly openY degrees
        // about Y.
        Inside(door, false, 1);
        Assert.Equal(0f, Quaternion.Angle(door.transform.rotation, Quaternion.Euler(0, openY, 0)));
        Assert.Equal("Toca la puerta para cerrar.", label.text);
        Inside(door, true, 1);
        // Exact struct equality, so the closing turn must land on identity with no rounding left
        // over.
        Assert.Equal(Quaternion.identity, door.transform.rotation);
    }

    [Fact]
    public void Key7OpensDoor7()
    {
        PuertaScript7 door = new GameObject("Puerta").AddComponent<PuertaScript7>();
        door.close = true;
        DoorJob(new GameObject("Llave").AddComponent<Puertallave7>(), door, "Toca la llave", "¡Necesitas una llave!", -90);
        Assert.True(PuertaScript7.doorKey);
    }

    [Fact]
    public void CarKeysOpenDoor8()
    {
        PuertaScript8 door = new GameObject("Puerta").AddComponent<PuertaScript8>();
        door.close = true;
        DoorJob(new GameObject("Llave").AddComponent<Puertallave8>(), door, "¡Las llaves del carro!", "¡Necesitas Las llaves del carro!", -100);
        Assert.True(PuertaScript8.doorKey);
    }

    [Fact]
    public void AClosedDoorStaysShutWithoutItsKey()
    {
        PuertaScript7 door = new GameObject("Puerta").AddComponent<PuertaScript7>();
        door.close = true;
        Inside(door, true, 1);
        Assert.False(door.open);
        Assert.Equal(Quaternion.identity, door.transform.rotation);
    }

    [Fact]
    public void TheCreditsLoadTheLevelAfterTiempoOfRunningTime()
    {
        TemporizadorCreditos temporizador = new GameObject("Creditos").AddComponent<TemporizadorCreditos>();
        temporizador.nivel = "menu";
        temporizador.tiempo = 2;
        // A zero-second frame only runs Start. The 5 s frame at timeScale 0 then adds nothing to
        // the clock, so only the later 1.5 s and 0.5 s frames count toward tiempo = 2.
        Host.RunFrame(0);
        Time.timeScale = 0;
        Host.RunFrame(5);
        Time.timeScale = 1;
        Host.RunFrame(1.5f);
        // ClearScene resets the active scene to its default, whose name is null, so this shows
        // nothing has loaded after 1.5 s.
        Assert.Null(SceneManager.GetActiveScene().name);
        Host.RunFrame(0.5f);
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
    }
}
