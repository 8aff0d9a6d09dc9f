// Stands in for the Unity scene "Gallery": the objects and inspector values that GalleryFunctionality.cs needs.
using TouchScript.Gestures;
using UnityEngine;

static class GalleryScene
{
	public static void Build()
	{
		Kit.MainCamera();
		// The pan gesture and the gallery script both go on Photos, a child of Gallery, so they
		// share one object.
		Transform photos = Kit.Obj("Photos", Kit.Obj("Gallery"));
		photos.Add<PanGesture>();
		GalleryFunctionality gallery = photos.Add<GalleryFunctionality>();
		gallery.numberOfPages = 3;
		gallery.useButtons = true;
		gallery.markerType = GalleryFunctionality.Marker.markThumbnails;
		gallery.photos = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// Photo i sits at jumpPageSize times i along x, local to Photos. The value is whatever
			// the component holds at build time, since it is not set here: with 10, the photos
			// land at 0, 10 and 20.
			gallery.photos[i] = Kit.Obj("Photo" + (i + 1), photos, gallery.jumpPageSize * i, 0).Box(4, 3);
		}
		// Each button shares a spot with its inactive twin, x 7 for next and -7 for prev. Next
		// starts shown, and prev starts in its inactive form.
		gallery.btNext = Kit.Obj("BtNext", null, 7, 0).Box(1, 1, "Buttons");
		gallery.btInactiveNext = Kit.Obj("BtInactiveNext", null, 7, 0, false).Box(1, 1, "Buttons");
		gallery.btPrev = Kit.Obj("BtPrev", null, -7, 0, false).Box(1, 1, "Buttons");
		gallery.btInactivePrev = Kit.Obj("BtInactivePrev", null, -7, 0).Box(1, 1, "Buttons");

		gallery.marker = Kit.Obj("Marker", null, 0, -4);
		gallery.markerSimple = Kit.Obj("MarkerSimple", gallery.marker, 0, 0, false);
		gallery.markerNumber = Kit.Obj("MarkerNumber", gallery.marker, 0, 0, false);
		gallery.markerThumb = Kit.Obj("MarkerThumb", gallery.marker, 0, 0, false);
		gallery.mainMarkSimple = Kit.Obj("MainMarkSimple", gallery.markerSimple);
		gallery.mainMarkNumbers = Kit.Obj("MainMarkNumbers", gallery.markerNumber);
		gallery.mainMarkThumb = Kit.Obj("MainMarkThumb", gallery.markerThumb);
		gallery.markSimpleIcons = Kit.Row("MarkSimple", gallery.markerSimple, 8);
		gallery.markNumberIcons = Kit.Row("MarkNumber", gallery.markerNumber, 8);
		gallery.markThumbIcons = Kit.Row("Thumb", gallery.markerThumb, 8);
		// Only the thumbnails get colliders, 0.6 square on the Thumb layer.
		foreach (Transform thumb in gallery.markThumbIcons)
		{
			thumb.Box(0.6f, 0.6f, "Thumb");
		}
	}
}
