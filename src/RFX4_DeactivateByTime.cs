/*
 * Each enable schedules the object to be deactivated and destroyed DeactivateTime seconds later.
 */
using UnityEngine;

public class RFX4_DeactivateByTime : MonoBehaviour {
  private bool canUpdateState = false;
  public float DeactivateTime = 3f;

  void OnEnable() {
    this.canUpdateState = true;
  }
	
	// Update is called once per frame
  void Update() {
    // Starts the timer once, on the first Update after each enable.
    if (this.canUpdateState) {
      this.canUpdateState = false;
      Invoke("DeactivateThis", DeactivateTime);
    }
  }

  void DeactivateThis() {
    this.gameObject.SetActive(false);
    Destroy(gameObject);
  }
}
