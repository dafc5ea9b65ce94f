using UnityEngine;

public class shadow_position : MonoBehaviour {
	public GUIText mainText;
	public GUIText todoText;
	
	//视图拉伸按钮方位
	public string opt;
	
	//视图宽高
	private float sw;
	
	//字体大小
	private int mf;
	
	void Update () {
		
		//如果视图宽高改变 进行刷新
		if (sw != Screen.width || mf != mainText.fontSize) {
			// sw and mf start at 0, so the first frame with a nonzero screen width builds the
			// offset.
			this.buildShadow();
			sw = Screen.width;
			mf = mainText.fontSize;
		}
	}
	
	private void buildShadow() {
		
		Rect mr = mainText.GetScreenRect();
		Rect tr = todoText.GetScreenRect();
		
		if (opt == "bot") {
			
			// The one-pixel nudge applies only when the two screen rects share that edge exactly;
			// otherwise the offset resets to zero. Any other opt value changes nothing.
			if (tr.yMax == mr.yMax) {
				todoText.pixelOffset = new Vector2(0, -1);
			} else {
				todoText.pixelOffset = new Vector2(0, 0);
			}
			
		}
		
		if (opt == "top") {
			
			if (tr.yMin == mr.yMin) {
				todoText.pixelOffset = new Vector2(0, 1);
			} else {
				todoText.pixelOffset = new Vector2(0, 0);
			}
		}
		
		if (opt == "left") {
			
			if (tr.xMin == mr.xMin) {
				todoText.pixelOffset = new Vector2(-1, 0);
			} else {
				todoText.pixelOffset = new Vector2(0, 0);
			}
		}
		
		if (opt == "right") {
			
			if (tr.xMax == mr.xMax) {
				todoText.pixelOffset = new Vector2(1, 0);
			} else {
				todoText.pixelOffset = new Vector2(0, 0);
			}
		}
		
		
		
	}
	
}
