/*
 * Slides a row of photos one page at a time along its local x axis. A TouchScript PanGesture
 * drives it, with optional next and previous buttons and optional thumbnail icons. Start records
 * the resting position, subscribes to the gesture, lays out the page-marker icons and gives only
 * the first photo a full-size collider. Drag events move targetPosition, which Update follows
 * while canMove is set. When the drag ends, Photos either changes page by shifting startPosition
 * by jumpPageSize or flags a snap back. Buttons and thumbnails change pages the same way, and
 * Update then eases the row toward startPosition until it arrives.
 */
using UnityEngine;

public class GalleryFunctionality : MonoBehaviour
{
	/// <summary>
	/// Multiplied by Time.deltaTime to give the Lerp fraction used while following a drag; at 10
	/// and 60 frames per second the row closes about 17% of the remaining gap each frame.
	/// </summary>
	public float Speed = 10;
	/// <summary>
	/// Distance in local x between the resting positions of neighbouring pages; going to the next
	/// page subtracts it from startPosition, going to the previous one adds it.
	/// </summary>
	public float jumpPageSize = 5;

	/// <summary>
	/// Current page, counted from 1; every array lookup uses pages-1, so page 1 selects
	/// markSimpleIcons[0] and photos[0].
	/// </summary>
	public int pages = 1;
	/// <summary>
	/// Upper bound for drag paging: Photos and the last-page drag limit in Update compare pages
	/// against it.
	/// </summary>
	public int numberOfPages = 3;

	/// <summary>
	/// Indexed in step with the marker icon arrays, so each icon array needs at least as many
	/// entries as this one.
	/// </summary>
	public Transform[] photos;

	/// <summary>
	/// Selects the horizontal or vertical layout of the marker icons in Start; page movement itself
	/// stays on local x either way.
	/// </summary>
	public bool isHorizontal = true; //default
	/// <summary>
	/// Read once in Start to pick which marker set is shown; only markThumbnails turns on
	/// ThumbControll.
	/// </summary>
	public Marker markerType;
	public enum Marker { markeSimple, markNumbers, markThumbnails }

	public bool useButtons;
	public float maxLeft = -2.5f;
	public float PosColliderLeft;
	public float PosColliderRight;
	public float maxRight;
	private Vector3 startPositionCollider;
	/// <summary>
	/// While true, Update eases the row toward targetPosition. It is cleared when a page change or
	/// snap-back takes over, or when the first or last page is dragged past its edge.
	/// </summary>
	private bool canMove = true;
	private bool canSetStartPos = true;
	/// <summary>
	/// Resting local position of the current page. Snaps and drag limits are measured against it,
	/// and page changes shift its x by jumpPageSize with y and z set to 0.
	/// </summary>
	private Vector3 startPosition;
	/// <summary>
	/// Where the row should be during a drag, in the parent's space. It is reset to startPosition
	/// when a drag begins and when a snap finishes, then shifted by each pan delta.
	/// </summary>
	private Vector3 targetPosition;
	/// <summary>
	/// Set by Photos when a drag ended without crossing a page threshold, so Update eases the row
	/// back to the same page.
	/// </summary>
	private bool canTurn;
	/// <summary>
	/// canNext and canPrev mark that the page has changed and the row must ease to the new
	/// startPosition. Thumbnail jumps and ResetGallery use canPrev whichever direction they go.
	/// </summary>
	private bool canNext;
	private bool canPrev;
	private bool canPass;

	/// <summary>
	/// Spacing between neighbouring marker icons in Start's layout; icon i sits at spacing times i,
	/// so the third simple icon is at 0.4.
	/// </summary>
	public float distanceBetweenMarkSimple = 0.2f;
	public float distanceBetweenMarkNumber = 0.3f;
	public float distanceBetweenMarkThumb = 0.8f;

	/// <summary>
	/// Used in Start to offset the marker container to x = -value*(numberOfPages-1) in the
	/// horizontal layout.
	/// </summary>
	public float moveBetweenMarkSimple = 0.1f;
	public float moveBetweenMarkNumber = 0.15f;
	public float moveBetweenMarkThumb = 0.35f;

	/// <summary>
	/// Set only in the markThumbnails case of Start; gates ThumbControll in Update.
	/// </summary>
	private bool useThumb;

	public Transform pieceCollider;

	public Transform btNext;
	public Transform btInactiveNext;

	public Transform btPrev;
	public Transform btInactivePrev;

	public Transform markerSimple;
	public Transform markerNumber;
	public Transform markerThumb;

	public Transform marker;
	public Transform mainMarkSimple;
	public Transform mainMarkNumbers;
	public Transform mainMarkThumb;
	public Transform[] markSimpleIcons;
	public Transform[] markNumberIcons;
	public Transform[] markThumbIcons;

	/// <summary>
	/// Size of the first child BoxCollider found in Start. The current page's photo gets this size
	/// and every other photo gets zero, so only the shown photo keeps a usable collider.
	/// </summary>
	Vector3 sizeCollider;

	void Start()
	{
		// The start position is both the first rest point and the first target, so Update has
		// nothing to move until a drag begins.
		targetPosition = startPosition = transform.localPosition;
		// Dragging is driven through OnStateChanged. A PanGesture is required on the same
		// GameObject, or GetComponent returns null and the subscription throws.
		GetComponent<TouchScript.Gestures.PanGesture>().StateChanged += OnStateChanged;

		// ButtonControll identifies a click by comparing the hit object's name with these names. A
		// suffix of the current millisecond and a random 0 to 99 number sets them apart from
		// same-named buttons elsewhere, unless the suffixes happen to match.
		btNext.name += System.DateTime.Now.Millisecond.ToString() + Random.Range (0, 100);
		btPrev.name += System.DateTime.Now.Millisecond.ToString() + Random.Range (0, 100);

		// Read before the loop below sets photo colliders to zero size, so a photo collider found
		// here still has its scene size.
		sizeCollider = transform.GetComponentInChildren<BoxCollider>().size;

		// The main marks are placed on the current page's icon before the icons are laid out
		// below, so they take the icons' scene positions.
		if (isHorizontal)
		{
			mainMarkSimple.transform.position = markSimpleIcons[pages-1].transform.position;
			mainMarkNumbers.transform.position = markNumberIcons[pages-1].transform.position;
			mainMarkThumb.transform.position = markThumbIcons[pages-1].transform.position;
		}
		else
		{
			mainMarkSimple.transform.position = markSimpleIcons[pages-1].transform.localPosition;
			mainMarkNumbers.transform.position = markNumberIcons[pages-1].transform.localPosition;
			mainMarkThumb.transform.position = markThumbIcons[pages-1].transform.localPosition;
		}

		// Lays out every icon kind in one loop, so markNumberIcons and markThumbIcons must be at
		// least as long as markSimpleIcons. Horizontal layout sets world x to spacing*i, putting
		// number icon 2 at 0.6, and keeps y and z. Vertical layout sets local y to this object's
		// local y plus spacing*i, with scale (-1,-1,0).
		for (int i = 0; i < markSimpleIcons.Length; i++)
		{
			if (isHorizontal)
			{
				if (i == 0)
				{
					// Index 0 gives 0 with either formula; this branch writes the value out
					// directly.
					markSimpleIcons[i].transform.position = new Vector3(0 ,markSimpleIcons[i].transform.position.y, markSimpleIcons[i].transform.position.z);
					markNumberIcons[i].transform.position = new Vector3(0 ,markNumberIcons[i].transform.position.y, markNumberIcons[i].transform.position.z);
					markThumbIcons[i].transform.position = new Vector3(0 ,markThumbIcons[i].transform.position.y, markThumbIcons[i].transform.position.z);


				}
				else
				{
					markSimpleIcons[i].transform.position = new Vector3(distanceBetweenMarkSimple * i ,markSimpleIcons[i].transform.position.y, markSimpleIcons[i].transform.position.z);
					markNumberIcons[i].transform.position = new Vector3(distanceBetweenMarkNumber * i ,markNumberIcons[i].transform.position.y, markNumberIcons[i].transform.position.z);
					markThumbIcons[i].transform.position = new Vector3(distanceBetweenMarkThumb * i ,markThumbIcons[i].transform.position.y, markThumbIcons[i].transform.position.z);
				}
			}
			else
			{
				if (i == 0)
				{
					markSimpleIcons[i].transform.localPosition = new Vector3(markSimpleIcons[i].transform.localPosition.x , transform.localPosition.y, markSimpleIcons[i].transform.position.z);
					markNumberIcons[i].transform.localPosition = new Vector3(markNumberIcons[i].transform.localPosition.x , transform.localPosition.y, markNumberIcons[i].transform.position.z);
					markThumbIcons[i].transform.localPosition = new Vector3(markThumbIcons[i].transform.localPosition.x , transform.localPosition.y, markThumbIcons[i].transform.position.z);

					markSimpleIcons[i].transform.localScale = new Vector3(-1 ,-1, 0);
					markNumberIcons[i].transform.localScale = new Vector3(-1 ,-1, 0);
					markThumbIcons[i].transform.localScale = new Vector3(-1 ,-1, 0);
				}
				else
				{
					markSimpleIcons[i].transform.localPosition = new Vector3(markSimpleIcons[i].transform.localPosition.x, transform.localPosition.y + distanceBetweenMarkSimple * i , markSimpleIcons[i].transform.position.z);
					markNumberIcons[i].transform.localPosition = new Vector3(markNumberIcons[i].transform.localPosition.x, transform.localPosition.y + distanceBetweenMarkNumber * i , markNumberIcons[i].transform.position.z);
					markThumbIcons[i].transform.localPosition = new Vector3(markThumbIcons[i].transform.localPosition.x, transform.localPosition.y + distanceBetweenMarkThumb * i , markThumbIcons[i].transform.position.z);
					markSimpleIcons[i].transform.localScale = new Vector3(-1 ,-1, 0);
					markNumberIcons[i].transform.localScale = new Vector3(-1 ,-1, 0);
					markThumbIcons[i].transform.localScale = new Vector3(-1 ,-1, 0);
				}
			}
		}

		// Shows one icon of each kind per photo, so icons past photos.Length keep whatever active
		// state the scene gave them.
		for (int i = 0; i < photos.Length; i++)
		{
			markThumbIcons[i].gameObject.SetActive(true);

			markSimpleIcons[i].gameObject.SetActive(true);
			markNumberIcons[i].gameObject.SetActive(true);

			// ThumbControll matches thumbnail clicks by name, so these icons get the same
			// time-and-random suffix as the buttons.
			markThumbIcons[i].transform.name += System.DateTime.Now.Millisecond.ToString() + Random.Range (0, 100);

			// Only the first photo starts with a full-size collider; the rest stay zero-sized
			// until their page is shown.
			if (i == 0)
			{
				photos[0].GetComponent<BoxCollider>().size = sizeCollider;
			}
			else
			{
				photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
			}
		}

		// Shows only the chosen marker set and offsets the shared marker container. Horizontal
		// example: simple markers with 3 pages put it at x = -0.1*2 = -0.2. Vertical layout turns
		// the container 180 degrees about z and lowers it 10 local units for each page before the
		// current one, none on page 1.
		switch (markerType)
		{
		case Marker.markeSimple:

			markerSimple.gameObject.SetActive(true);
			markerNumber.gameObject.SetActive(false);
			markerThumb.gameObject.SetActive(false);

			if (isHorizontal)
			{
				marker.transform.position = new Vector3(-moveBetweenMarkSimple * (numberOfPages-1) , marker.transform.position.y, marker.transform.position.z);

			}
			else
			{
				marker.transform.rotation = Quaternion.Euler(new Vector3(0 , 0, 180));
				marker.transform.localPosition = new Vector3 (marker.transform.localPosition.x , marker.transform.localPosition.y + (-10 )*(pages-1) , marker.transform.position.z);
			}
			break;

		case Marker.markNumbers:

			markerSimple.gameObject.SetActive(false);
			markerNumber.gameObject.SetActive(true);
			markerThumb.gameObject.SetActive(false);
			if (isHorizontal)
			{
				marker.transform.position = new Vector3(-moveBetweenMarkNumber * (numberOfPages-1) , marker.transform.position.y, marker.transform.position.z);
			}
			else
			{
				marker.transform.rotation = Quaternion.Euler(new Vector3(0 , 0, 180));
				marker.transform.localPosition = new Vector3 (marker.transform.localPosition.x , marker.transform.localPosition.y + (-10 )*(pages-1) , marker.transform.position.z);
			}
			break;

		case Marker.markThumbnails:

			markerSimple.gameObject.SetActive(false);
			markerNumber.gameObject.SetActive(false);
			markerThumb.gameObject.SetActive(true);
			if (isHorizontal)
			{
				marker.transform.position = new Vector3(-moveBetweenMarkThumb * (numberOfPages-1) , marker.transform.position.y, marker.transform.position.z);
			}
			else
			{
				marker.transform.rotation = Quaternion.Euler(new Vector3(0 , 0, 180));
				marker.transform.localPosition = new Vector3 (marker.transform.localPosition.x , marker.transform.localPosition.y + (-10 )*(pages-1) , marker.transform.position.z);
			}
			// Only the thumbnail set turns on ThumbControll.
			useThumb = true;
			break;
		}
	}

	void Update()
	{
		// Thumbnail and button clicks are handled first, so a page change they make this frame is
		// already reflected in the button states set below.
		if (useThumb)
		{
			ThumbControll();
		}

		if (useButtons)
		{
			ButtonControll();

			// Shows the usable or greyed-out version of each button for the current page. With
			// numberOfPages equal to 1, both of the first two blocks run and the second block's
			// settings stand.
			if (pages == 1)
			{
				btNext.gameObject.SetActive(true);
				btInactiveNext.gameObject.SetActive(false);

				btPrev.gameObject.SetActive(false);
				btInactivePrev.gameObject.SetActive(true);
			}
			// Raycasts only hit active objects, so hiding btNext on the last page and btPrev on
			// the first is what keeps ButtonControll within the page range.
			if (pages == numberOfPages)
			{
				btNext.gameObject.SetActive(false);
				btInactiveNext.gameObject.SetActive(true);

				btPrev.gameObject.SetActive(true);
				btInactivePrev.gameObject.SetActive(false);
			}
			if (pages > 1 && pages < numberOfPages)
			{
				btNext.gameObject.SetActive(true);
				btPrev.gameObject.SetActive(true);

				btInactiveNext.gameObject.SetActive(false);
				btInactivePrev.gameObject.SetActive(false);
			}


		}
		else
		{
			// With buttons off, all four button objects are hidden every frame.
			btNext.gameObject.SetActive(false);
			btPrev.gameObject.SetActive(false);

			btInactiveNext.gameObject.SetActive(false);
			btInactivePrev.gameObject.SetActive(false);
		}

		// Drag following. On the first page, moving right of the rest point by more than 0.0001
		// clears canMove; on the last page, moving left does the same. The row then stops
		// following until the next drag begins or a snap ends.
		if(canMove)
		{
			if (pages == 1)
			{
				if (transform.localPosition.x > startPosition.x + 0.0001f)
				{
					canMove = false;
				}
			}

			if (canMove && pages == numberOfPages)
			{
				if (transform.localPosition.x < startPosition.x - 0.0001f)
				{
					canMove = false;
				}
			}

			if (canMove)
			{
				// Lerp clamps its fraction to 1, so a long frame moves at most all the way to
				// targetPosition; y and z of the current position are taken as 0.
				float step = Speed * Time.deltaTime;
				Vector3 nextPos = new Vector3(transform.localPosition.x,0,0);
				transform.localPosition = (Vector3.Lerp(nextPos,targetPosition,step));
			}
		}

		// Snap-back to the same page at a fixed rate of 20 per second, about a third of the gap
		// per frame at 60 frames per second.
		if(canTurn)
		{
			Vector3 nextPos = new Vector3(transform.localPosition.x,0,0);
			transform.localPosition = (Vector3.Lerp(nextPos,startPosition,20*Time.deltaTime));

			// Unity's Vector3 equality is approximate, so the snap ends once the row is within a
			// tiny distance. canMove and targetPosition are then restored so the next drag starts
			// from rest.
			if(transform.localPosition == startPosition)
			{
				canTurn = false;
				canMove = true;
				canNext = false;
				targetPosition = startPosition;
			}
		}

		// Eases to the new page's startPosition after a forward change, at the same rate and with
		// the same ending test as the snap-back.
		if(canNext)
		{
			Vector3 nextPos = new Vector3(transform.localPosition.x,0,0);
			transform.localPosition = (Vector3.Lerp(nextPos,startPosition,20*Time.deltaTime));

			if(transform.localPosition == startPosition)
			{
				// Setting the exact position removes the small leftover that approximate equality
				// allowed.
				transform.localPosition = startPosition;
				canMove = true;
				canNext = false;
				targetPosition = startPosition;
			}
		}

		// Eases to startPosition after a backward, thumbnail or reset change; this branch leaves
		// the approximate final position as it is.
		if(canPrev)
		{
			Vector3 nextPos = new Vector3(transform.localPosition.x,0,0);
			transform.localPosition = (Vector3.Lerp(nextPos,startPosition,20*Time.deltaTime));

			if(transform.localPosition == startPosition)
			{
				canMove = true;
				canPrev = false;
				targetPosition = startPosition;
			}
		}
	}

	/// <summary>
	/// Receives PanGesture state changes registered in Start. Began, Changed and Ended start,
	/// continue and finish a drag; other states are ignored.
	/// </summary>
	private void OnStateChanged(object sender, TouchScript.Events.GestureStateChangeEventArgs e)
	{
		switch (e.State)
		{
		case TouchScript.Gestures.Gesture.GestureState.Began:
			// A new drag re-enables following and restarts the target from the current rest point.
			canMove = true;
			canPass = true;
			targetPosition = startPosition;
			break;

		case TouchScript.Gestures.Gesture.GestureState.Changed:
			var gesture = sender as TouchScript.Gestures.PanGesture;

			// Only single-touch drags, or drags with Fire1 held, move the target; multi-touch
			// deltas are dropped.
			if (UnityEngine.Input.touchCount == 1 || Input.GetButton("Fire1"))
			{
				// The world pan delta is expressed in this object's axes and cut down to its x
				// part, then turned back into world space and into the parent's space, where
				// localPosition lives. With no rotation anywhere, a world delta of (0.5, 0.2, 0)
				// adds (0.5, 0, 0) to targetPosition.
				Vector3 moveVector = new Vector3(transform.InverseTransformDirection( gesture.WorldDeltaPosition).x,0,0);
				targetPosition += transform.parent.InverseTransformDirection( transform.TransformDirection(moveVector));
			}
			break;

		case TouchScript.Gestures.Gesture.GestureState.Ended:
			// The page decision is made only when the drag ends.
			Photos();
			break;

		}
	}

	/// <summary>
	/// Decides the outcome of a finished drag from the row's local x against startPosition. At
	/// least 0.3 to the left goes to the next page, at least 0.3 to the right goes to the previous
	/// one, and anything else snaps back. With jumpPageSize 5 on page 1 at rest x 0, ending at -0.4
	/// gives page 2 with rest x -5; ending at -0.2 snaps back to 0.
	/// </summary>
	void Photos()
	{
		// On the last page a long left drag fails this test and falls through to the snap-back;
		// the first page behaves the same way for right drags.
		if (transform.localPosition.x <= startPosition.x - 0.3f && pages != numberOfPages)
		{
			canPass = false;
			startPosition = new Vector3(startPosition.x-jumpPageSize,0,0);
			canMove = false;
			canNext = true;
			canPrev = false;
			// pages is incremented before the marks and colliders are updated, because both index
			// with pages-1.
			pages ++;

			mainMarkSimple.transform.position = markSimpleIcons[pages-1].transform.position;
			mainMarkNumbers.transform.position = markNumberIcons[pages-1].transform.position;
			mainMarkThumb.transform.position = markThumbIcons[pages-1].transform.position;

			// Exactly one photo, the one at index pages-1, keeps the full collider size.
			for (int i = 0; i < photos.Length; i++)
			{
				if (i == pages -1)
				{
					photos[i].GetComponent<BoxCollider>().size = sizeCollider;
				}
				else{
					photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
				}

			}
		}

		else if (transform.localPosition.x >= startPosition.x + 0.3f && pages != 1)
		{
			canPass = false;
			startPosition = new Vector3(startPosition.x+jumpPageSize,0,0);
			canMove = false;
			canPrev = true;
			canNext = false;
			pages--;

			mainMarkSimple.transform.position = markSimpleIcons[pages-1].transform.position;
			mainMarkNumbers.transform.position = markNumberIcons[pages-1].transform.position;
			mainMarkThumb.transform.position = markThumbIcons[pages-1].transform.position;

			for (int i = 0; i < photos.Length; i++)
			{
				if (i == pages -1)
				{
					photos[i].GetComponent<BoxCollider>().size = sizeCollider;
				}
				else{
					photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
				}
			}
		}

		else
		{
			// No threshold was crossed or the page limit was reached, so following stops and
			// canTurn eases the row back to the current rest point.
			canMove = false;
			canTurn = true;
		}

	}

	/// <summary>
	/// Handles a click on btNext or btPrev by raycasting from the main camera through the pointer
	/// on the Buttons layer and comparing names. The page change mirrors Photos, including the
	/// jumpPageSize shift of startPosition, but has no page-limit check of its own.
	/// </summary>
	void ButtonControll()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, float.MaxValue, 1 << LayerMask.NameToLayer("Buttons")))
			{
				if(hit.transform.name == btNext.transform.name)
				{
					canPass = false;
					startPosition = new Vector3(startPosition.x-jumpPageSize,0,0);
					canMove = false;
					canNext = true;
					canPrev = false;
					pages ++;

					mainMarkSimple.transform.position = markSimpleIcons[pages-1].transform.position;
					mainMarkNumbers.transform.position = markNumberIcons[pages-1].transform.position;
					mainMarkThumb.transform.position = markThumbIcons[pages-1].transform.position;

					for (int i = 0; i < photos.Length; i++)
					{
						if (i == pages -1)
						{
							photos[i].GetComponent<BoxCollider>().size = sizeCollider;
						}
						else{
							photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
						}
					}
				}
				// A separate if rather than else: the two button names differ, so one click
				// changes the page at most once.
				if(hit.transform.name == btPrev.transform.name)
				{
					canPass = false;
					startPosition = new Vector3(startPosition.x+jumpPageSize,0,0);
					canMove = false;
					canPrev = true;
					canNext = false;
					pages--;

					mainMarkSimple.transform.position = markSimpleIcons[pages-1].transform.position;
					mainMarkNumbers.transform.position = markNumberIcons[pages-1].transform.position;
					mainMarkThumb.transform.position = markThumbIcons[pages-1].transform.position;

					for (int i = 0; i < photos.Length; i++)
					{
						if (i == pages -1)
						{
							photos[i].GetComponent<BoxCollider>().size = sizeCollider;
						}
						else{
							photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Jumps straight to the page of a clicked thumbnail icon. For icon k clicked on page p,
	/// startPosition.x shifts by (p - k) * jumpPageSize, then pages becomes k and canPrev eases the
	/// row there. With jumpPageSize 5 on page 2, clicking icon 5 shifts x by -15.
	/// </summary>
	void ThumbControll()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Hits only the Thumb layer. Each check below reads an icon index up to 7, so
			// markThumbIcons needs at least eight entries.
			if (Physics.Raycast(ray, out hit, float.MaxValue, 1 << LayerMask.NameToLayer("Thumb")))
			{

				//1
				if(hit.transform.name == markThumbIcons[0].transform.name)
				{
					// The shift covers current pages 1 to 8; for any other page startPosition and
					// mainMarkThumb stay where they are.
					if (pages == 1)
					{
						startPosition = new Vector3(startPosition.x,0,0);
						mainMarkThumb.transform.position = markThumbIcons[0].transform.position;
					}
					else if (pages == 2)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*1,0,0);
						mainMarkThumb.transform.position = markThumbIcons[0].transform.position;
					}
					else if (pages == 3)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[0].transform.position;
					}
					else if (pages == 4)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*3,0,0);
						mainMarkThumb.transform.position = markThumbIcons[0].transform.position;
					}
					else if (pages == 5)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*4,0,0);
						mainMarkThumb.transform.position = markThumbIcons[0].transform.position;
					}
					else if (pages == 6)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*5,0,0);
						mainMarkThumb.transform.position = markThumbIcons[0].transform.position;
					}
					else if (pages == 7)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*6,0,0);
						mainMarkThumb.transform.position = markThumbIcons[0].transform.position;
					}
					else if (pages == 8)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*7,0,0);
						mainMarkThumb.transform.position = markThumbIcons[0].transform.position;
					}

					// Only mainMarkThumb moves on a thumbnail jump; the simple and number marks
					// keep their positions.
					pages = 1;
					canPass = false;
					canMove = false;
					canPrev = true;
					canNext = false;

					// Same collider rule as the other page changes: full size for index pages-1,
					// zero for the rest.
					for (int i = 0; i < photos.Length; i++)
					{
						if (i == pages -1)
						{
							photos[i].GetComponent<BoxCollider>().size = sizeCollider;
						}
						else{
							photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
						}

					}
				}
				//2
				if(hit.transform.name == markThumbIcons[1].transform.name)
				{
					if (pages == 1)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[1].transform.position;
					}
					else if (pages == 2)
					{
						startPosition = new Vector3(startPosition.x,0,0);
						mainMarkThumb.transform.position = markThumbIcons[1].transform.position;
					}
					else if (pages == 3)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[1].transform.position;
					}
					else if (pages == 4)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[1].transform.position;
					}
					else if (pages == 5)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*3,0,0);
						mainMarkThumb.transform.position = markThumbIcons[1].transform.position;
					}
					else if (pages == 6)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*4,0,0);
						mainMarkThumb.transform.position = markThumbIcons[1].transform.position;
					}
					else if (pages == 7)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*5,0,0);
						mainMarkThumb.transform.position = markThumbIcons[1].transform.position;
					}
					else if (pages == 8)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*6,0,0);
						mainMarkThumb.transform.position = markThumbIcons[1].transform.position;
					}

					pages = 2;
					canPass = false;
					canMove = false;
					canPrev = true;
					canNext = false;

					for (int i = 0; i < photos.Length; i++)
					{
						if (i == pages -1)
						{
							photos[i].GetComponent<BoxCollider>().size = sizeCollider;
						}
						else{
							photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
						}

					}
				}
				//3
				if(hit.transform.name == markThumbIcons[2].transform.name)
				{
					if (pages == 1)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[2].transform.position;
					}
					else if (pages == 2)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[2].transform.position;
					}
					else if (pages == 3)
					{
						startPosition = new Vector3(startPosition.x,0,0);
						mainMarkThumb.transform.position = markThumbIcons[2].transform.position;
					}
					else if (pages == 4)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[2].transform.position;
					}
					else if (pages == 5)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[2].transform.position;
					}
					else if (pages == 6)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*3,0,0);
						mainMarkThumb.transform.position = markThumbIcons[2].transform.position;
					}
					else if (pages == 7)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*4,0,0);
						mainMarkThumb.transform.position = markThumbIcons[2].transform.position;
					}
					else if (pages == 8)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*5,0,0);
						mainMarkThumb.transform.position = markThumbIcons[2].transform.position;
					}

					pages = 3;
					canPass = false;
					canMove = false;
					canPrev = true;
					canNext = false;

					for (int i = 0; i < photos.Length; i++)
					{
						if (i == pages -1)
						{
							photos[i].GetComponent<BoxCollider>().size = sizeCollider;
						}
						else{
							photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
						}
	
					}
				}
				//4
				if(hit.transform.name == markThumbIcons[3].transform.name)
				{
					if (pages == 1)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*3,0,0);
						mainMarkThumb.transform.position = markThumbIcons[3].transform.position;
					}
					else if (pages == 2)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[3].transform.position;
					}
					else if (pages == 3)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[3].transform.position;
					}
					else if (pages == 4)
					{
						startPosition = new Vector3(startPosition.x,0,0);
						mainMarkThumb.transform.position = markThumbIcons[3].transform.position;
					}
					else if (pages == 5)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[3].transform.position;
					}
					else if (pages == 6)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[3].transform.position;
					}
					else if (pages == 7)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*3,0,0);
						mainMarkThumb.transform.position = markThumbIcons[3].transform.position;
					}
					else if (pages == 8)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*4,0,0);
						mainMarkThumb.transform.position = markThumbIcons[3].transform.position;
					}
					pages = 4;
					canPass = false;
					canMove = false;
					canPrev = true;
					canNext = false;

					for (int i = 0; i < photos.Length; i++)
					{
						if (i == pages -1)
						{
							photos[i].GetComponent<BoxCollider>().size = sizeCollider;
						}
						else{
							photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
						}

					}
				}
				//5
				if(hit.transform.name == markThumbIcons[4].transform.name)
				{
					if (pages == 1)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*4,0,0);
						mainMarkThumb.transform.position = markThumbIcons[4].transform.position;
					}
					else if (pages == 2)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*3,0,0);
						mainMarkThumb.transform.position = markThumbIcons[4].transform.position;
					}
					else if (pages == 3)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[4].transform.position;
					}
					else if (pages == 4)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[4].transform.position;
					}
					else if (pages == 5)
					{
						startPosition = new Vector3(startPosition.x,0,0);
						mainMarkThumb.transform.position = markThumbIcons[4].transform.position;
					}
					else if (pages == 6)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[4].transform.position;
					}
					else if (pages == 7)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[4].transform.position;
					}
					else if (pages == 8)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*3,0,0);
						mainMarkThumb.transform.position = markThumbIcons[4].transform.position;
					}
					pages = 5;
					canPass = false;
					canMove = false;
					canPrev = true;
					canNext = false;

					for (int i = 0; i < photos.Length; i++)
					{
						if (i == pages -1)
						{
							photos[i].GetComponent<BoxCollider>().size = sizeCollider;
						}
						else{
							photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
						}

					}
				}
				//6
				if(hit.transform.name == markThumbIcons[5].transform.name)
				{
					if (pages == 1)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*5,0,0);
						mainMarkThumb.transform.position = markThumbIcons[5].transform.position;
					}
					else if (pages == 2)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*4,0,0);
						mainMarkThumb.transform.position = markThumbIcons[5].transform.position;
					}
					else if (pages == 3)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*3,0,0);
						mainMarkThumb.transform.position = markThumbIcons[5].transform.position;
					}
					else if (pages == 4)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[5].transform.position;
					}
					else if (pages == 5)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[5].transform.position;
					}
					else if (pages == 6)
					{
						startPosition = new Vector3(startPosition.x,0,0);
						mainMarkThumb.transform.position = markThumbIcons[5].transform.position;
					}
					else if (pages == 7)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[5].transform.position;
					}
					else if (pages == 8)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[5].transform.position;
					}
					pages = 6;
					canPass = false;
					canMove = false;
					canPrev = true;
					canNext = false;

					for (int i = 0; i < photos.Length; i++)
					{
						if (i == pages -1)
						{
							photos[i].GetComponent<BoxCollider>().size = sizeCollider;
						}
						else{
							photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
						}

					}
				}
				//7
				if(hit.transform.name == markThumbIcons[6].transform.name)
				{
					if (pages == 1)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*6,0,0);
						mainMarkThumb.transform.position = markThumbIcons[6].transform.position;
					}
					else if (pages == 2)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*5,0,0);
						mainMarkThumb.transform.position = markThumbIcons[6].transform.position;
					}
					else if (pages == 3)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*4,0,0);
						mainMarkThumb.transform.position = markThumbIcons[6].transform.position;
					}
					else if (pages == 4)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*3,0,0);
						mainMarkThumb.transform.position = markThumbIcons[6].transform.position;
					}
					else if (pages == 5)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[6].transform.position;
					}
					else if (pages == 6)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[6].transform.position;
					}
					else if (pages == 7)
					{
						startPosition = new Vector3(startPosition.x,0,0);
						mainMarkThumb.transform.position = markThumbIcons[6].transform.position;
					}
					else if (pages == 8)
					{
						startPosition = new Vector3(startPosition.x + jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[6].transform.position;
					}
					pages = 7;
					canPass = false;
					canMove = false;
					canPrev = true;
					canNext = false;

					for (int i = 0; i < photos.Length; i++)
					{
						if (i == pages -1)
						{
							photos[i].GetComponent<BoxCollider>().size = sizeCollider;
						}
						else{
							photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
						}

					}
				}
				//8
				if(hit.transform.name == markThumbIcons[7].transform.name)
				{
					if (pages == 1)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*7,0,0);
						mainMarkThumb.transform.position = markThumbIcons[7].transform.position;
					}
					else if (pages == 2)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*6,0,0);
						mainMarkThumb.transform.position = markThumbIcons[7].transform.position;
					}
					else if (pages == 3)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*5,0,0);
						mainMarkThumb.transform.position = markThumbIcons[7].transform.position;
					}
					else if (pages == 4)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*4,0,0);
						mainMarkThumb.transform.position = markThumbIcons[7].transform.position;
					}
					else if (pages == 5)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*3,0,0);
						mainMarkThumb.transform.position = markThumbIcons[7].transform.position;
					}
					else if (pages == 6)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize*2,0,0);
						mainMarkThumb.transform.position = markThumbIcons[7].transform.position;
					}
					else if (pages == 7)
					{
						startPosition = new Vector3(startPosition.x - jumpPageSize,0,0);
						mainMarkThumb.transform.position = markThumbIcons[7].transform.position;
					}
					else if (pages == 8)
					{
						startPosition = new Vector3(startPosition.x,0,0);
						mainMarkThumb.transform.position = markThumbIcons[7].transform.position;
					}
					pages = 8;
					canPass = false;
					canMove = false;
					canPrev = true;
					canNext = false;

					for (int i = 0; i < photos.Length; i++)
					{
						if (i == pages -1)
						{
							photos[i].GetComponent<BoxCollider>().size = sizeCollider;
						}
						else{
							photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
						}

					}
				}

			}
		}
	}

	/// <summary>
	/// Returns to page 1 when called by another script. The rest point becomes local x 0 rather
	/// than the position Start recorded, and canPrev makes Update ease the row there. When
	/// useButtons is on, Update recalculates the button visibility on the next frame.
	/// </summary>
	public void ResetGallery()
	{
		pages = 1;
		canPass = false;
		startPosition = new Vector3(0,0,0);
		canMove = false;
		canPrev = true;
		canNext = false;
		mainMarkSimple.transform.position = markSimpleIcons[pages-1].transform.position;
		mainMarkNumbers.transform.position = markNumberIcons[pages-1].transform.position;
		mainMarkThumb.transform.position = markThumbIcons[pages-1].transform.position;

		if (useButtons)
		{
			btNext.gameObject.SetActive(true);
			btPrev.gameObject.SetActive(false);
		}

		// Restores the start-up collider state: full size on the first photo and zero on the rest.
		for (int i = 0; i < photos.Length; i++)
		{
			if (i == 0)
			{
				photos[i].GetComponent<BoxCollider>().size = sizeCollider;
			}
			else{
				photos[i].GetComponent<BoxCollider>().size = Vector3.zero;
			}
		}
	}
}
