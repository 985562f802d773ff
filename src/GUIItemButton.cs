/*
 * A GUIItem that is a button.
 */
public class GUIItemButton : GUIItem
{
}
