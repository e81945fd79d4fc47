// The stand-in's UnityEngine.UI: only what src/ calls; it draws nothing.
namespace UnityEngine.UI;

public class Graphic : Component { public Color color = new(1, 1, 1, 1); }

public class Image : Graphic { public float fillAmount = 1; }

public class Text : Graphic { }

public class Slider : Component { public float value; }

public class Toggle : Component { public bool isOn; }
