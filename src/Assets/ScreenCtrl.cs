using UnityEngine;

/// <summary>
/// Chooses a scale level from the screen DPI and gives rects placed relative to matrixCenter.
/// </summary>
public class ScreenCtrl : MonoBehaviour {
	// Generic initialization
	public int currentLevel;
	
	// Predefined screen scale variables
	public float[] dpi = new float[2] {0,210};
	public int[] screenWidth = new int[2] {480,960};	// Not currently used
	
	// Predefined resource path variables
	public string[] resourcePath = new string[2] {"100percent/","200percent/"};
	// Predefined graphics scale variables
	public float[] scaleFactor = new float[2] {1f,2f};
	
	// Matrix Scaling & Display Methods
	public bool centerMatrixOnScreen = true;
	public bool showDebugInfo = false;
	public Matrix4x4 matrix = Matrix4x4.identity;
	private float prevMatrixAngle = -1f;
	public float matrixAngle;
	public Vector3 matrixCenter = Vector3.zero;
	public Vector3 matrixCenterOffset = Vector3.zero;
	private Vector3 prevMatrixCenter;
	private Vector3 prevMatrixCenterOffset;
	public Vector3 matrixScale = Vector3.one;
	private Vector3 prevMatrixScale;
	private Quaternion quat = Quaternion.identity;
	private Vector3 matpos;
	private int savedScreenWidth;
	private int savedScreenHeight;

	// Singleton return
	private static ScreenCtrl s_Instance = null;
	/// <summary>
	/// Found lazily and cached. If no ScreenCtrl exists, every access logs a warning, returns null
	/// and searches again.
	/// </summary>
	public static ScreenCtrl instance
	{
	    get {
	        if (s_Instance == null) {
	            s_Instance = FindObjectOfType(typeof(ScreenCtrl)) as ScreenCtrl;
	            if (s_Instance == null) {
	                Debug.LogWarning("Could not locate an ScreenCtrl object. You have to have exactly one ScreenCtrl in the scene.");
	            }
	        }
	        return s_Instance;
	    }
	}
	
	// Set resolution preferences
	public void Awake () {
		Debug.Log("ScreenCtrl: "+Screen.width+"x"+Screen.height+" @ "+Screen.dpi+" dpi");
		// When Screen.dpi is 1 or less, currentLevel keeps its Inspector value.
		if(Screen.dpi > 1)
		{
		// Set graphics quality by screen resolution
		for(int i=0;i<dpi.Length;i++)
			{
			// There is no break, so the last threshold below the DPI wins and dpi must stay
			// ascending. At 326 dpi the level is 1 (scale 2, "200percent/"). At 160 dpi it is 0.
			if (Screen.dpi > dpi[i])
				{
			    currentLevel = i;
				}
			}
		}
		else
		{        // (mobile)
		if (Application.platform == RuntimePlatform.Android){    // Android specific code
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer){    // iOS specific code
		}
}
	}

	
	// Public methods
	public float ScaleFactor {
		// scaleFactor and resourcePath need an entry for every index of dpi, since currentLevel
		// can reach dpi.Length - 1.
		get { return scaleFactor[currentLevel]; }
	}
	
	public string ResourcePath {
		get { return resourcePath[currentLevel]; }
	}
	// Basic rect retrieval
	
	// By x, y, width, height
	public Rect ScaledRect(float x, float y, float width, float height) {
		return ScaledRect(new Rect(x,y,width,height));
	}
	// By base Rect
	public Rect ScaledRect(Rect baseRect) {
		baseRect.x *= ScaleFactor;
		baseRect.y *= ScaleFactor;
		baseRect.width *= ScaleFactor;
		baseRect.height *= ScaleFactor;
		return baseRect;
	}
	
	// Scaled positioning
	
	// Top-left by distance from corner, width, height
	public Rect ScaledRectTopLeft(float xDistanceFromCorner, float yDistanceFromCorner, float width, float height) {
		return ScaledRectTopLeft(new Rect(xDistanceFromCorner,yDistanceFromCorner,width,height));
	}
	// Top-left by base rect
	public Rect ScaledRectTopLeft(Rect baseRect) {
		// Subtracting matrixCenter cancels the matrix translation, so x and y measure from the
		// screen's top-left corner.
		baseRect.x = -matrixCenter.x+(baseRect.x*ScaleFactor);
		baseRect.y = -matrixCenter.y+(baseRect.y*ScaleFactor);
		baseRect.width *= ScaleFactor;
		baseRect.height *= ScaleFactor;
		return baseRect;
	}
	
	// Top-right by distance from corner, width, height
	public Rect ScaledRectTopRight(float xDistanceFromCorner, float yDistanceFromCorner, float width, float height) {
		return ScaledRectTopRight(new Rect(xDistanceFromCorner,yDistanceFromCorner,width,height));
	}
	// Top-right by base rect
	public Rect ScaledRectTopRight(Rect baseRect) {
		// The rect's right edge ends x*ScaleFactor from the right side. With width 960,
		// matrixCenter.x 480, scale 2, x 5 and width 200, x is 960 - 480 - 410 = 70 and the right
		// edge lands 10 px from the screen edge.
		baseRect.x = Screen.width - matrixCenter.x - ((baseRect.x+baseRect.width)*ScaleFactor);
		baseRect.y = -matrixCenter.y+(baseRect.y*ScaleFactor);
		baseRect.width *= ScaleFactor;
		baseRect.height *= ScaleFactor;
		return baseRect;
	}
	
	// Bottom-left by distance from corner, width, height
	public Rect ScaledRectBottomLeft(float xDistanceFromCorner, float yDistanceFromCorner, float width, float height) {
		return ScaledRectBottomLeft(new Rect(xDistanceFromCorner,yDistanceFromCorner,width,height));
	}
	// Bottom-left by base rect
	public Rect ScaledRectBottomLeft(Rect baseRect) {
		baseRect.x = -matrixCenter.x+(baseRect.x*ScaleFactor);
		baseRect.y = Screen.height - matrixCenter.y - ((baseRect.y+baseRect.height)*ScaleFactor);
		baseRect.width *= ScaleFactor;
		baseRect.height *= ScaleFactor;
		return baseRect;
	}
	
	
	// Bottom-right by distance from corner, width, height
	public Rect ScaledRectBottomRight(float xDistanceFromCorner, float yDistanceFromCorner, float width, float height) {
		return ScaledRectBottomRight(new Rect(xDistanceFromCorner,yDistanceFromCorner,width,height));
	}
	// Bottom-right by base rect
	public Rect ScaledRectBottomRight(Rect baseRect) {
		baseRect.x = Screen.width - matrixCenter.x - ((baseRect.x+baseRect.width)*ScaleFactor);
		baseRect.y = Screen.height - matrixCenter.y - ((baseRect.y+baseRect.height)*ScaleFactor);
		baseRect.width *= ScaleFactor;
		baseRect.height *= ScaleFactor;
		return baseRect;
	}
	
	// Center by distance from corner
	public Rect ScaledRectCenter(float xDistanceFromCorner, float yDistanceFromCorner, float width, float height) {
		return ScaledRectCenter(new Rect(xDistanceFromCorner,yDistanceFromCorner,width,height));
	}
	// Center by base rect
	public Rect ScaledRectCenter(Rect baseRect) {
		// Half sizes are rounded to whole pixels. The half width is taken before scaling.
		baseRect.x = (-matrixCenter.x+Mathf.Round(Screen.width*0.5f))+((baseRect.x-Mathf.Round(baseRect.width*0.5f))*ScaleFactor);
		baseRect.y = (-matrixCenter.y+Mathf.Round(Screen.height*0.5f))+((baseRect.y-Mathf.Round(baseRect.height*0.5f))*ScaleFactor);
		baseRect.width *= ScaleFactor;
		baseRect.height *= ScaleFactor;
		return baseRect;
	}
	
	// Full screen rect
	public Rect FullScreenRect() {
		return new Rect(-matrixCenter.x,-matrixCenter.y,(float)Screen.width,(float)Screen.height);
	}
	

	// Scaled size, position
	
	// By x, y
	public Vector2 ScaledVector2(float x, float y) {
		return ScaledVector2(new Vector2(x,y));
	}
	// By base Vector2
	public Vector2 ScaledVector2(Vector2 baseVector2) {
		return baseVector2*ScaleFactor;
	}
	
	// Input offset by matrix offset
	public Vector2 AlignInput(Vector2 input) {
		// Flips y from bottom-left input coordinates to top-left GUI coordinates before undoing
		// the matrix.
		Vector3 correctedPos = new Vector3(input.x,Screen.height-input.y,0);
		Vector3 matpos = matrix.inverse.MultiplyPoint3x4(correctedPos);
		return new Vector2(matpos.x,matpos.y);
	}
	
	// Update Matrix
	void CheckScreenDimensions () {
		// Saved sizes start at 0, so the first call always sets matrixCenter. With
		// centerMatrixOnScreen off, matrixCenter is left as set.
		if (Screen.width != savedScreenWidth || Screen.height != savedScreenHeight || matrixCenterOffset != prevMatrixCenterOffset) {
			if (centerMatrixOnScreen) {
			    // At 1280x720 with no offset the centre is (640, 360).
			    matrixCenter.x = Mathf.Round(Screen.width*0.5f)+matrixCenterOffset.x;
			    matrixCenter.y = Mathf.Round(Screen.height*0.5f)+matrixCenterOffset.y;
			}
			savedScreenWidth = Screen.width;
			savedScreenHeight = Screen.height;
			prevMatrixCenterOffset = matrixCenterOffset;
		}
	}	
	
}
