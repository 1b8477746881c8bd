using UnityEngine;

public class MenuBreakCaller : MonoBehaviour {
  // Use this for initialization
  void Start () {
    NativeHandler.OnMenuBreak(OnMenuBreakCallback);
  }

  public void OnMenuBreakCallback() {
  }
}
