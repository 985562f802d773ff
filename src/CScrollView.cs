/*
 * A screen whose items scroll; InitScroll starts it like Init.
 */
public class CScrollView : GUIItemsManager
{
	public void InitScroll ()
	{
		Init ();
	}
}
