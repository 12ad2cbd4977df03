/*
 * Converts positions and sizes laid out on a 2048 by 1536 reference screen into OnGUI rects for
 * the current screen. Each SetGUI variant gets a per-axis scale factor from SetFactor (width over
 * 2048, height over 1536) and multiplies the reference values by it. The overloads differ in which
 * axis factor they use and in whether the point is a rect's center, its left-middle or its
 * top-left corner. Nothing is cached, so results follow the live Screen size.
 */
using UnityEngine;

public class CalOnGUI : MonoBehaviour {
	
	[HideInInspector]
	public Vector2 GlobalFactor;
	
	public Rect SetGUI(float _x,float _y,float _size)
	{
		// A square centered on (_x,_y), with every value scaled by the width factor. On a 1024 by
		// 768 screen the factor is 0.5, so SetGUI(1024,768,200) gives x 462, y 334, width 100 and
		// height 100.
		Vector2 _factor = SetFactor();
		Rect _position= new Rect();
		_position.x = _x * _factor.x - (_size * _factor.x) / 2;
		_position.y = _y * _factor.x - (_size * _factor.x) / 2;
		_position.width = (_size * _factor.x);
		_position.height = (_size * _factor.x);
		
		return _position;
	}
	
	//------To scale according to image ---------
	public Rect SetGUI(float _x,float _y,float _size,bool useY)
	{
		// The same centered square, but scaled by the height factor. The flag only selects this
		// overload; its value is not read.
		Vector2 _factor = SetFactor();
		Rect _position= new Rect();
		_position.x = _x * _factor.y - (_size * _factor.y) / 2;
		_position.y = _y * _factor.y - (_size * _factor.y) / 2;
		_position.width = (_size * _factor.y);
		_position.height = (_size * _factor.y);
		
		return _position;
	}
	
	//------To scale according to image ---------
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY,bool nonCenter)
	{
		// The left edge is at _x and the vertical center is at _y, which gives the same rect as
		// SetGUI_Left. Width and height both use the width factor, so the reference proportions
		// are kept.
		Vector2 _factor = SetFactor();
		Rect _position= new Rect();
		_position.x = _x * _factor.x;
		_position.y = _y * _factor.y - (_sizeY * _factor.x) / 2;
		_position.width = (_sizeX * _factor.x);
		_position.height = (_sizeY * _factor.x);
		
		return _position;
	}
	
	//------To scale according to image ---------
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY)
	{
		// The center point scales per axis, while both sizes use the width factor, so the rect
		// keeps its reference aspect on any screen shape.
		Vector2 _factor = SetFactor();
		Rect _position= new Rect();
		_position.x = _x * _factor.x - (_sizeX * _factor.x) / 2;
		_position.y = _y * _factor.y - (_sizeY * _factor.x) / 2;
		_position.width = (_sizeX * _factor.x);
		_position.height = (_sizeY * _factor.x);
		
		return _position;
	}
	
	
	//------To scale according to image ---------
	public Rect SetGUI_Left(float _x,float _y,float _sizeX,float _sizeY)
	{
		// loadingPbar uses this for its progress bar, with _x as the left edge and _y as the
		// vertical center.
		Vector2 _factor = SetFactor();
		Rect _position= new Rect();
		_position.x = _x * _factor.x;
		_position.y = _y * _factor.y - (_sizeY * _factor.x) / 2;
		_position.width = (_sizeX * _factor.x);
		_position.height = (_sizeY * _factor.x);
		
		return _position;
	}
	
	//------To scale according to image ---------
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY,bool nonCenter,bool extra)
	{
		// The center point scales per axis, and both sizes use the height factor.
		Vector2 _factor = SetFactor();
		Rect _position= new Rect();
		_position.x = _x * _factor.x - (_sizeX * _factor.y) / 2;
		_position.y = _y * _factor.y - (_sizeY * _factor.y) / 2;
		_position.width = (_sizeX * _factor.y);
		_position.height = (_sizeY * _factor.y);
		
		return _position;
	}
	//------To scale according to image ---------
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY,bool nonCenter,bool extra,bool Center)
	{
		// Centered, with the point and the sizes all scaled by the width factor only.
		Vector2 _factor = SetFactor();
		Rect _position= new Rect();
		_position.x = _x * _factor.x - (_sizeX * _factor.x) / 2;
		_position.y = _y * _factor.x - (_sizeY * _factor.x) / 2;
		_position.width = (_sizeX * _factor.x);
		_position.height = (_sizeY * _factor.x);
		
		return _position;
	}
	
	//------To scale according to image ---------
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY,float _screenX, float _screenY)
	{
		// Like the four-number centered overload, except that the factor comes from the given
		// screen size rather than Screen.
		Vector2 _factor = SetFactor(_screenX,_screenY);
		Rect _position= new Rect();
		_position.x = _x * _factor.x - (_sizeX * _factor.x) / 2;
		_position.y = _y * _factor.y - (_sizeY * _factor.x) / 2;
		_position.width = (_sizeX * _factor.x);
		_position.height = (_sizeY * _factor.x);
		
		return _position;
	}	
	//------To scale according to image ---------
	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY,float _screenX, float _screenY,bool nonCenter)
	{
		Vector2 _factor = SetFactor(_screenX,_screenY);
		Rect _position= new Rect();
		// The top-left corner is at (_x,_y), and all values are scaled by the height factor of the
		// given screen size.
		_position.x = _x * _factor.y;
		_position.y = _y * _factor.y;
		_position.width = (_sizeX * _factor.y);
		_position.height = (_sizeY * _factor.y);
		
		return _position;
	}

	public Rect SetGUI(float _x,float _y,float _sizeX,float _sizeY,float _screenX, float _screenY,bool nonCenter, bool center)
	{
		Vector2 _factor = SetFactor(_screenX,_screenY);
		Rect _position= new Rect();
		// The left edge is at _x and the vertical center at _y, all scaled by the width factor of
		// the given screen size.
		_position.x = _x * _factor.x;
		_position.y = _y * _factor.x - (_sizeY * _factor.x) / 2;
		_position.width = (_sizeX * _factor.x);
		_position.height = (_sizeY * _factor.x);
		
		return _position;
	}
	
	//-------------SetFactor--------------------
	private Vector2 SetFactor(float _screenX,float _screenY)
	{
		Vector2 _factor = Vector2.zero;
		_factor.x = _screenX / 2048;
		_factor.y = _screenY / 1536;
		
		return _factor;
	}
	
	private Vector2 SetFactor()
	{
		Vector2 _factor = Vector2.zero;
		// The f suffix forces float division; with int division, any screen smaller than the
		// reference would give a factor of 0.
		_factor.x = Screen.width / 2048f;
		_factor.y = Screen.height / 1536f;
		
		return _factor;
	}
	
	public Vector2 GetFactor()
	{
		GlobalFactor.x = Screen.width / 2048f;
		GlobalFactor.y = Screen.height / 1536f;
		return GlobalFactor;
	}
}
