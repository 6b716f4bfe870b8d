using UnityEngine.UI;

// A UI Graphic that takes touches for the stick and draws nothing.
public class NonDrawingGraphic : Graphic
{
}
