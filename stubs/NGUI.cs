// Stand-in for NGUI's widgets: a label's text and a slider's value.
using UnityEngine;

public class UILabel : MonoBehaviour { public string text = ""; }

public class UISlider : MonoBehaviour { public float value; }
