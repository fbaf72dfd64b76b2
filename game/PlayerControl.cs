using UnityEngine;

/// <summary>
/// The runner: keeps running right by itself, starts what it touches, and waits for a tap while
/// the memory text holds the game frozen.
/// </summary>
public class PlayerControl : MonoBehaviour 
{
	public float speed = 5f;
	bool running = true;
	bool waiting;

	void Update () 
	{
		if(running)
		{
			Rigidbody2D body = GetComponent<Rigidbody2D>();
			body.velocity = new Vector2(speed, body.velocity.y);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		other.gameObject.SendMessage("hit", SendMessageOptions.DontRequireReceiver);
		other.gameObject.SendMessage("eventActive", SendMessageOptions.DontRequireReceiver);
		other.gameObject.SendMessage("requestPosition", SendMessageOptions.DontRequireReceiver);
	}

	public void getTargetPos(Vector2 targetPos)
	{
		transform.position = new Vector3(targetPos.x, targetPos.y, transform.position.z);
	}

	void stop()
	{
		running = false;
		GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
	}

	void stopFall()
	{
		running = false;
		Rigidbody2D body = GetComponent<Rigidbody2D>();
		body.isKinematic = true;
		body.velocity = new Vector2(0f, 0f);
	}

	void wait()
	{
		waiting = true;
	}

	void Click()
	{
		// The tap that ends the pause of the memory text.
		if(waiting)
		{
			waiting = false;
			Time.timeScale = 1f;
		}
	}
}
