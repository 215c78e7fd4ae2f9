/*
 * Shows and hides a vehicle's balloon and coin sprites, and on a push plays a short sequence of
 * balloon images before hiding both again. Both sprites start hidden from Awake.
 */
using UnityEngine;
using System.Collections;

public class VehicleMove : MonoBehaviour {

	private float fStartXPosition;
	private float fStartYPosition;

	private UserInfo.vehicleType _eVehicleType;

	public SpriteRenderer _spriteVehicle;
	public SpriteRenderer _spriteBallon;
	public SpriteRenderer _spriteCoin;

	public BoxCollider2D _col2d;
	public ComponentUpgrade _comUP;

	public void ShowVehicle()
	{
		_spriteBallon.enabled = true;
		_spriteCoin.enabled = true;
	}
	public void DisableVehicle()
	{
		_spriteBallon.enabled = false;
		_spriteCoin.enabled = false;
	}
	void Start () {

	}
	void Awake()
	{
		// The collider is taken from the balloon sprite's own GameObject and replaces whatever was
		// assigned to the field in the Inspector.
		_col2d = _spriteBallon.gameObject.GetComponent<BoxCollider2D>();
		DisableVehicle();
	}
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// The push sequence shows balloon02 at once, balloon03 after 0.2 s and balloon00 after another
	/// 0.2 s, then hides the sprites, so it lasts about 0.4 s.
	/// </summary>
	public void OnPushVehicleBallon()
	{
		_spriteBallon.sprite = Resources.Load("img/5.vehicle/balloon02",typeof(Sprite)) as Sprite;
		StartCoroutine ("BalloonAni1");
	}
	IEnumerator BalloonAni1()
	{
		yield return new WaitForSeconds (0.2f);
		_spriteBallon.sprite = Resources.Load("img/5.vehicle/balloon03",typeof(Sprite)) as Sprite;
		StartCoroutine ("BalloonAni2");
	}
	IEnumerator BalloonAni2()
	{
		yield return new WaitForSeconds (0.2f);
		// The sprite is reset to balloon00 before hiding, so the next ShowVehicle starts from the
		// base image.
		_spriteBallon.sprite = Resources.Load("img/5.vehicle/balloon00",typeof(Sprite)) as Sprite;
		DisableVehicle ();
		
	}
}
