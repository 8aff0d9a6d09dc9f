/*
 * Drives the Gallery scene through console commands and checks which of its three photo pages ends
 * up current.
 */
using UnityEngine;
using Xunit;

public class GalleryTests
{
	/// <summary>
	/// Page p puts Photos at x = -5(p-1), so page 3 expects -10; only that page's photo may keep a
	/// collider of non-zero size.
	/// </summary>
	static void OnPage(int page)
	{
		Assert.True(Game.Named("Photos").localPosition == new Vector3(-5 * (page - 1), 0, 0), "page " + page);
		Assert.True(Game.Named("MainMarkThumb").position == Game.Named("Thumb" + page).position);
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal(i == page, Game.Named("Photo" + i).GetComponent<BoxCollider>().size != Vector3.zero);
		}
	}

	[Fact]
	public void SwipesTurnThePageOrSpringBack()
	{
		Game gallery = new Game("Gallery");
		// A swipe right on page 1 and a 0.2-unit swipe on page 2 both spring back, while a full
		// swipe left turns the page.
		gallery.Type("drag Photo1 2,0", "wait 1");
		OnPage(1);
		gallery.Type("drag Photo1 -2,0", "wait 1");
		OnPage(2);
		gallery.Type("drag Photo2 -0.2,0", "wait 1");
		OnPage(2);
		gallery.Type("drag Photo2 2,0", "wait 1");
		OnPage(1);
		gallery = new Game("Gallery");
		// OnPage reads the local position of Photos, so shifting the whole Gallery 2 units right
		// leaves the expected values unchanged.
		Game.Named("Gallery").position = new Vector3(2, 0, 0);
		gallery.Type("drag Photo1 -2,0", "wait 1");
		OnPage(2);
	}

	[Fact]
	public void NextAndPreviousButtonsTurnThePageWithinTheFirstAndLast()
	{
		Game gallery = new Game("Gallery");
		string seen = gallery.Type("click BtPrev", "wait 1");
		OnPage(1);
		Assert.DoesNotContain("BtInactivePrev hidden", seen);
		// Two clicks already reach page 3; if BtNext is hidden by the third, Host.Click invokes no
		// handler, and the page must stay at 3.
		seen = gallery.Type("click BtNext", "wait 1", "click BtNext", "wait 1", "click BtNext", "wait 1");
		OnPage(3);
		Assert.Contains("BtInactiveNext shown", seen);
		Assert.True(Game.Named("BtInactiveNext").gameObject.activeSelf && !Game.Named("BtNext").gameObject.activeSelf);
		gallery.Type("click BtPrev", "wait 1");
		OnPage(2);
		Assert.True(Game.Named("BtNext").gameObject.activeSelf && Game.Named("BtPrev").gameObject.activeSelf);
	}

	[Fact]
	public void ThumbnailTurnsStraightToItsPageAndResetGalleryToTheFirst()
	{
		Game gallery = new Game("Gallery");
		gallery.Type("wait 0.1", "click Thumb3", "wait 1");
		OnPage(3);
		Game.Named("Photos").GetComponent<GalleryFunctionality>().ResetGallery();
		gallery.Type("wait 1");
		OnPage(1);
	}
}
