/*
 * The life of a screen: it enters, is settled (taps and Back are acted on), then exits.
 */
public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Exiting
}
