using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Paged scroll view for the normal-cat collection. It snaps to whole pages when a drag ends or an
/// arrow is pressed, and keeps the page label and arrow buttons in step with hIndex.
/// </summary>
public class ScrollSnapSelector : ScrollRect
{
	public int verticalPages = 1;
	public int hIndex, vIndex;
	public int horizontalPages;
	public float smooth = 10f; // Smoothness value, the higher it is, the faster it will snap to the nearest item

	private Vector2 targetPosition; // We don't want to change scrollrect.normalizedPosition directly because of smoothing, which would interfere with dragging.
	private float hPerPage, vPerPage;
	private bool dragging;
	public bool forcePositionUpdate;

	public GameObject PageNumber;
	public GameObject leftButton;
	public GameObject rightButton;

	public GameObject CollectionCanvas;

	void Awake()
	{
		// This always sets four pages, replacing any Inspector value. hPerPage is derived from
		// it, so the two must change together.
		horizontalPages = 4;
		// Normalized width of one page step. With 4 pages this is 1/(4-1), so the pages sit at
		// x = 0, 1/3, 2/3 and 1.
		hPerPage = 1f / (horizontalPages - 1);
		vPerPage = 1f / (verticalPages - 1);
		
		CollectionCanvas = GameObject.Find ("CollectionCanvas");
		leftButton = CollectionCanvas.transform.Find ("left_button").gameObject;
		rightButton = CollectionCanvas.transform.Find ("right_button").gameObject;
		
		PageNumber = GameObject.Find ("PageNumber");
		

	}
	void Start()
	{
		// Start from the page hIndex already holds, not from wherever the content happens to be
		// laid out.
		targetPosition = GetSnapPosition();

		ButtonActiveChack ();
	}

	void Update()
	{
		// Easing is paused while dragging so the snap does not pull against the finger.
		if (!dragging && normalizedPosition != targetPosition)
		{
			normalizedPosition = Vector2.Lerp(normalizedPosition, targetPosition, smooth * Time.deltaTime);
			// Lerp only approaches the target. Once within 0.009 it is set exactly, so Update
			// stops writing the position every frame.
			if (Vector2.Distance(normalizedPosition, targetPosition) < 0.009f)
			{
				normalizedPosition = targetPosition;
			}
		}

		if (forcePositionUpdate)
		{
			forcePositionUpdate = false;
			targetPosition = GetSnapPosition();
		}
	}

	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
		dragging = true;
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		UpdateIndex();
		targetPosition = GetSnapPosition();
		dragging = false;
	}

	public void UpdateIndex()
	{
		int tmpIndex = -1;
		int tmpIndex2 = -1;
		if (horizontal && horizontalPages > 0)
		{
			// Rounds to the nearest page. For example, x = 0.7 with 0.5 per page gives index 1.
			tmpIndex = Mathf.RoundToInt(normalizedPosition.x / hPerPage);
			tmpIndex = Mathf.Clamp(tmpIndex ,0 , horizontalPages - 1);
			hIndex = tmpIndex;
		}
		if (vertical && verticalPages > 0)
		{
			tmpIndex2 = Mathf.RoundToInt(normalizedPosition.y / vPerPage);
			tmpIndex2 = Mathf.Clamp(tmpIndex2 ,0 , verticalPages - 1);
			vIndex = tmpIndex2;
		}
		
		// The page label uses a different font component in GameScene than in other scenes.
		if (Application.loadedLevelName == "GameScene") {
			PageNumber.GetComponent<GameCollectionFont> ().SetCollectionText (((hIndex + 1) + "/" + horizontalPages));		
		} else {
			PageNumber.GetComponent<PageFont> ().SetCollectionText (((hIndex + 1) + "/" + horizontalPages));	
		}
		
		ButtonActiveChack ();
	}
	
	
	public void RightSetTergetPosition(){
		if (hIndex < (horizontalPages-1)){
			
			// The pre-increment moves hIndex and the target together. The guard above keeps hIndex
			// below the last page.
			targetPosition = new Vector2(horizontal && horizontalPages > 0 ? ++hIndex * hPerPage : normalizedPosition.x,
			                             vertical && verticalPages > 0 ? vIndex * vPerPage : normalizedPosition.y);
			
			if (Application.loadedLevelName == "GameScene") {
				PageNumber.GetComponent<GameCollectionFont> ().SetCollectionText (((hIndex + 1) + "/" + horizontalPages));		
			} else {
				PageNumber.GetComponent<PageFont> ().SetCollectionText (((hIndex + 1) + "/" + horizontalPages));	
			}
			
			ButtonActiveChack ();
		}
	}
	
	public void LeftSetTergetPosition(){
		if (hIndex > 0){
			
			targetPosition = new Vector2(horizontal && horizontalPages > 0 ? --hIndex * hPerPage: normalizedPosition.x,
			                             vertical && verticalPages > 0 ? vIndex * vPerPage : normalizedPosition.y);
			
			
			if (Application.loadedLevelName == "GameScene") {
				PageNumber.GetComponent<GameCollectionFont> ().SetCollectionText (((hIndex + 1) + "/" + horizontalPages));		
			} else {
				PageNumber.GetComponent<PageFont> ().SetCollectionText (((hIndex + 1) + "/" + horizontalPages));	
			}
			
			ButtonActiveChack ();
		}
	}
	Vector2 GetSnapPosition()
	{
		
		return new Vector2(horizontal && horizontalPages > 0 ? hIndex * hPerPage : normalizedPosition.x,
		                   vertical && verticalPages > 0 ? vIndex * vPerPage : normalizedPosition.y);
		
	}

	
	/// <summary>
	/// Hides the left arrow on the first page and the right arrow on the last page. Any other page
	/// shows both.
	/// </summary>
	private void ButtonActiveChack(){
		if (hIndex == 0){
			leftButton.SetActive (false);
			rightButton.SetActive(true);
		}else if (hIndex+1 == horizontalPages){
			leftButton.SetActive (true);
			rightButton.SetActive(false);
		}else{
			leftButton.SetActive (true);
			rightButton.SetActive(true);
		}


	}
}
