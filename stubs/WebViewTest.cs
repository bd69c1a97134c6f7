// Stand-in for the more-games web view (WebViewTest): no web view here, so it shows only when a caller sets it.
public class WebViewTest
{
	public static bool ismoreGamesShowing;
}
