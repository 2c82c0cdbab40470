// Stand-in for 2D Toolkit's button, written from its callers here: a tap on its object (mouse down,
// then up on its collider) sends messageName to targetObject while the button is enabled; a disabled
// behaviour gets no mouse messages from the engine.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;

    void OnMouseUp()
    {
        targetObject.SendMessage(messageName);
    }
}
