/*
 * A screen whose items are laid out in pages.
 */
public class CPageView : GUIItemsManager
{
}
