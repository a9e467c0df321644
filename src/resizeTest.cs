/*
 * Two components that each log which base class received OnRectTransformDimensionsChange. One uses
 * Unity's message on a plain MonoBehaviour, and the other overrides UIBehaviour's virtual method.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Diagnostics;
using Debug= UnityEngine.Debug;



//Testing MonoBehaviour against UIBehaviour
public class TestResizeMono : MonoBehaviour
{
    protected void OnRectTransformDimensionsChange()
    {
        UnityEngine.Debug.Log("MonoBehaviour");
    }
}

public class ResizeUI : UIBehaviour
{
    protected override void OnRectTransformDimensionsChange()
    {
        UnityEngine.Debug.Log("UIBehaviour");
    }
}
