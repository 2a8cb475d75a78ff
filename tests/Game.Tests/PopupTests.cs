/*
 * Creates each popup through SceneWith.Popup, checks that Instance points to it, then presses its
 * buttons through EventDelegate.Execute or direct calls. The tips popup closes itself after its
 * callback, the ad popup leaves closing to its callbacks, share stays open until Cancel, and the
 * shortcut popup is limited by unscaled time.
 */
using UnityEngine;
using Xunit;

// The tips, ad, share and shortcut popups, set up as their scene objects are.
public class PopupTests : GameTest
{
	[Fact]
	public void Tips_runs_its_callback_then_closes_and_keeps_only_the_latest()
	{
		TipsPopup tips = SceneWith.Popup<TipsPopup>();
		Assert.Same(tips, TipsPopup.Instance);
		Assert.False(tips.gameObject.activeSelf);

		int oks = 0;
		// The callback checks the popup is still open, which proves it closes only after the
		// callback returns.
		tips.Show("Title", "Text", () => { oks++; Assert.True(tips.gameObject.activeSelf); });
		Assert.True(tips.gameObject.activeSelf);
		Assert.Equal("Text", tips.content.text);
		EventDelegate.Execute(tips.okBtn.onClick);
		Assert.Equal(1, oks);
		Assert.False(tips.gameObject.activeSelf);

		// Showing again with a null callback replaces the old one: OK closes the popup and oks
		// stays 1.
		tips.Show("Title", "Other", null);
		EventDelegate.Execute(tips.okBtn.onClick);
		Assert.Equal(1, oks);
		Assert.False(tips.gameObject.activeSelf);
	}

	[Fact]
	public void Ad_buttons_run_their_callbacks_and_leave_closing_to_them()
	{
		AdPopup ad = SceneWith.Popup<AdPopup>();
		Assert.Same(ad, AdPopup.Instance);
		int oks = 0, cancels = 0;
		// Only the cancel callback closes the popup, through Show(false); OK leaves it open.
		ad.Show("Map", "Watch 0/2", () => oks++, () => { cancels++; AdPopup.Instance.Show(false); });
		Assert.Equal("Map", ad.title.text);

		EventDelegate.Execute(ad.okBtn.onClick);
		Assert.Equal(1, oks);
		Assert.True(ad.gameObject.activeSelf);

		EventDelegate.Execute(ad.cancelBtn.onClick);
		Assert.Equal(1, cancels);
		Assert.False(ad.gameObject.activeSelf);
	}

	[Fact]
	public void Share_logs_and_stays_open_until_cancelled()
	{
		SharePopup share = SceneWith.Popup<SharePopup>();
		SharePopup.Instance.Show(true);
		share.Share();
		Assert.Contains(Logs, l => l.Contains("Share Complete"));
		Assert.True(share.gameObject.activeSelf);
		share.Cancel();
		Assert.False(share.gameObject.activeSelf);
	}

	[Fact]
	public void Shortcut_shows_at_launch_then_at_most_once_per_five_minutes_of_unscaled_time()
	{
		ShortcutPopup shortcut = SceneWith.Popup<ShortcutPopup>();
		ShortcutPopup.Instance.Show(true);
		Assert.True(shortcut.gameObject.activeSelf);
		shortcut.Cancel();
		Assert.False(shortcut.gameObject.activeSelf);

		// With timeScale 0 the limit must use unscaled time: 299 s after the launch show nothing
		// appears, and one more second, 300 in all, shows it.
		Time.timeScale = 0f;
		Engine.Frame(299f);
		shortcut.Show(true);
		Assert.False(shortcut.gameObject.activeSelf);

		Engine.Frame(1f);
		shortcut.Show(true);
		Assert.True(shortcut.gameObject.activeSelf);
	}
}
