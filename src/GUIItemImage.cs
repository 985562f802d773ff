/*
 * A GUIItem that is an image (its picture is on its GUITexture).
 */
public class GUIItemImage : GUIItem
{
}
