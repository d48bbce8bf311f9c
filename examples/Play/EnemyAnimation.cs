// The host's part: plays an enemy's animation controller as the controller asset would. While the
// enemy shoots (the boss: while its Distance is under 10) the state alternates the fire state and
// the ready state every half second; a dead enemy plays "Dead", any other "Idle".
using UnityEngine;

public class EnemyAnimation : MonoBehaviour
{
	public string FireState;
	public string ReadyState;
	public bool ByDistance;
	Animator animator;
	float timer;

	void Start()
	{
		animator = GetComponent<Animator>();
	}

	void Update()
	{
		if (!animator.enabled) return;
		bool firing = ByDistance ? animator.GetFloat("Distance") < 10f : animator.GetBool("shoot");
		if (animator.GetBool("Isdead") || !firing)
		{
			animator.Play(animator.GetBool("Isdead") ? "Dead" : "Idle");
			timer = 0f;
			return;
		}
		animator.Play((int)(timer / 0.5f) % 2 == 0 ? FireState : ReadyState);
		timer += Time.deltaTime;
	}
}
