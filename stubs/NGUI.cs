// Stand-in for the NGUI widgets, a store package not served here: only what the scripts set.
using UnityEngine;

public class UISlider : MonoBehaviour { public float value; }
public class UIButton : MonoBehaviour {}
public class EventDelegate {}
public class UITexture : MonoBehaviour { public Material material; public Shader shader; }
