/*
 * Toggles the cat's sleep state from a sprite button and keeps the bedroom visuals in step with
 * it. A click flips the shared isSleeping asset, whose OnChange then runs OnChange here. That
 * method switches the dark overlay, particles, shadow and animator flag, and records a Sleep or
 * WakeUp action. While the cat is asleep, Update raises statusSleep every frame.
 */
using UnityEngine;

public class BedRoomLights : MonoBehaviour
{
  SpriteButton button;
  public GameObject darkShadow;
  public GameObject zParticleSystem;
  public GameObject shadow;
  public bool roomLights;

  public FloatVariable statusSleep;
  public float sleepIncrease = .1f;
  public Animator catAnimator;

  public ActionManager actionManager;

  public BoolVariable isSleeping;
  public DoubleVariable sleepStartTimestamp;

  void OnEnable() {
    button = GetComponent<SpriteButton>();
    button.onClick += OnClick;
    isSleeping.OnChange += OnChange;
    // Applies the stored state on each enable, so a cat saved asleep starts with the lights off.
    OnChange();
  }

  public void OnClick() {
    // Flipping the value always changes it, so the Variable setter always fires OnChange.
    isSleeping.Value = !isSleeping.Value;
    if (isSleeping.Value)
      sleepStartTimestamp.Value = Timestamp.Now;
  }

  void Update() {
    if (isSleeping) {
      // Adds the milliseconds elapsed since sleepStartTimestamp, times sleepIncrease, to the
      // current value and keeps the result within 0..100. For example, 200 ms with the default .1
      // adds 20.
      statusSleep.Value = Mathf.Clamp(statusSleep + (float)(Timestamp.Now - sleepStartTimestamp) * sleepIncrease, 0, 100);
    }
  }

  public void OnChange() {
    if (isSleeping.Value) {
      darkShadow.SetActive(true);
      roomLights = false;
      catAnimator.SetBool("Light", false);
      actionManager.SaveAction("Sleep", null);
      zParticleSystem.SetActive(true);
      shadow.SetActive(false);
    }
    else {
      darkShadow.SetActive(false);
      roomLights = true;
      catAnimator.SetBool("Light", true);
      actionManager.SaveAction("WakeUp", null);
      zParticleSystem.SetActive(false);
      shadow.SetActive(true);
    }
  }

  private void OnDisable() {
    // This pairs with the subscription in OnEnable, so a disabled room stops reacting to the
    // shared asset.
    button.onClick -= OnClick;
    isSleeping.OnChange -= OnChange;
  }
}
