using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The level's objects, with the values the inspector would hold.
Text label = new GameObject("TextPuertas", typeof(RectTransform)).AddComponent<Text>();
GameObject player = new GameObject("Player");
player.transform.position = new Vector3(0, 0, 30);
Collider playerCollider = player.AddComponent<Collider>();
LinternaControlador linterna = player.AddComponent<LinternaControlador>();
linterna.duracionbateria = 60;
linterna.duracionreoger = 20;
linterna.luz = new GameObject("Luz");
linterna.textoduracion = new GameObject("Duracion", typeof(RectTransform)).AddComponent<Text>();
linterna.objetomuerte = new GameObject("PanelMuerte");
GameObject battery = new GameObject("Bateria") { tag = "Bateria" };
battery.AddComponent<Collider>();
GameObject momo = new GameObject("Momo");
NavMeshAgent agent = momo.AddComponent<NavMeshAgent>();
momo.AddComponent<Momo>().Player = player.transform;
Puertallave7 key7 = new GameObject("Llave7").AddComponent<Puertallave7>();
PuertaScript7 door7 = new GameObject("Puerta7").AddComponent<PuertaScript7>();
door7.close = true;
Puertallave8 key8 = new GameObject("LlavesCarro").AddComponent<Puertallave8>();
PuertaScript8 door8 = new GameObject("Puerta8").AddComponent<PuertaScript8>();
door8.close = true;
GameObject background = new GameObject("Fondo", typeof(RectTransform));
background.transform.position = new Vector3(20, 20);
Image fondo = background.AddComponent<Image>();
fondo.rectTransform.sizeDelta = new Vector2(150, 150);
GameObject knob = new GameObject("Joystick", typeof(RectTransform));
knob.transform.SetParent(background.transform);
Image knobImage = knob.AddComponent<Image>();
JoystickVirtual joystick = background.AddComponent<JoystickVirtual>();
TemporizadorCreditos temporizador = new GameObject("Creditos").AddComponent<TemporizadorCreditos>();
temporizador.nivel = "menu";
temporizador.tiempo = 70;
// This first frame calls Start once on every behaviour built above, before any step below acts on
// it.
Host.RunFrame(0.02f);

void Joystick(string step)
{
    Console.WriteLine($"joystick {step}: direction {joystick.direccionentrada}, knob {knobImage.rectTransform.anchoredPosition}, alpha {fondo.color.a}/{knobImage.color.a}");
}
joystick.OnPointerDown(new PointerEventData { position = new Vector2(95, 140) });
Joystick("pressed at (95, 140)");
// The local point here is (380, 380), far outside the 150 by 150 background.
joystick.OnDrag(new PointerEventData { position = new Vector2(400, 400) });
Joystick("dragged to (400, 400)");
joystick.OnPointerUp(new PointerEventData());
Joystick("released");

foreach (float z in new[] { 30f, 10f, 50f })
{
    // The enemy stays at the origin, so these z values are the player's distances from it: 30,
    // then 10, then 50.
    player.transform.position = new Vector3(0, 0, z);
    Host.RunFrame(0.1f);
    Console.WriteLine($"enemy: player at {player.transform.position}, destination {agent.destination}");
}

// Inside a trigger Unity sends OnTriggerStay on each physics step, after OnTriggerEnter.
void Trigger(Component target, Component door, bool inside, bool tap, float seconds = 0.02f)
{
    // Host.Send invokes the message only on MonoBehaviours, so only the target's script receives
    // it, with the player's collider as its argument.
    target.gameObject.SendMessage(inside ? "OnTriggerEnter" : "OnTriggerExit", playerCollider);
    if (inside)
    {
        target.gameObject.SendMessage("OnTriggerStay", playerCollider);
    }
    if (tap)
    {
        // The key reads as pressed only during the RunFrame below, which clears it at its end.
        Host.PressKey(KeyCode.Mouse0);
    }
    Host.RunFrame(seconds);
    // Quaternion.Angle is unsigned. For a turn about Y only, rotation.y is the sine of half the
    // angle, so copying its sign makes turns toward negative Y print as negative.
    float angle = MathF.CopySign(Quaternion.Angle(Quaternion.identity, door.transform.rotation), door.transform.rotation.y);
    Console.WriteLine($"{(inside ? "at" : "left")} {target.gameObject.name}{(tap ? ", tap" : "")}: label \"{label.text}\", {door.gameObject.name} at {angle:F0} degrees on Y");
}
foreach ((Component key, Component door) in new (Component, Component)[] { (key7, door7), (key8, door8) })
{
    // Each pass first taps the door without its key, then leaves, stands at the key, taps it, and
    // finally taps the door twice.
    Trigger(door, door, true, true);
    Trigger(door, door, false, false);
    Trigger(key, door, true, false);
    Trigger(key, door, true, true);
    // Find skips inactive objects, and RunFrame drops destroyed ones from the scene, so either way
    // a taken key prints true.
    Console.WriteLine($"{key.gameObject.name} taken: {GameObject.Find(key.gameObject.name) == null}");
    Trigger(door, door, true, false);
    // These taps run a 0.5 s frame, against 0.02 s for the other steps, which moves both deltaTime
    // and the coroutine clock further.
    Trigger(door, door, true, true, 0.5f);
    Trigger(door, door, true, false);
    Trigger(door, door, true, true, 0.5f);
    Trigger(door, door, false, false);
}

void Flashlight(string step)
{
    Console.WriteLine($"{step}: charge {linterna.textoduracion.text}, light {linterna.luz.activeSelf}, death panel {linterna.objetomuerte.activeSelf}, timeScale {Time.timeScale}, battery {GameObject.Find("Bateria") != null}, scene \"{SceneManager.GetActiveScene().name}\"");
}
Flashlight("flashlight after the doors");
// A 60 s frame matches duracionbateria; the 1 s frame after it goes past that.
Host.RunFrame(60);
Host.RunFrame(1);
Flashlight("flashlight run down");
// When Time.timeScale is 0, as printed in the step before, deltaTime and Host's coroutine clock
// both stay put for this frame.
Host.RunFrame(100);
Flashlight("100 s later, credits waiting");
// Sent straight to the player's scripts, as a physics trigger with the battery would be.
player.SendMessage("OnTriggerEnter", battery.GetComponent<Collider>());
Host.RunFrame(1);
Flashlight("battery picked up");
// Called directly, outside any frame, as a UI button handler would be.
linterna.Continuar();
Flashlight("Continuar");
Host.RunFrame(10);
Flashlight("10 s later, credits over");
linterna.IrMenu();
Flashlight("IrMenu");
