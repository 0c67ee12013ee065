using System;
using UnityEngine;

/// <summary>
/// Walks its object toward a point at Speed, facing the way it goes; on arrival it turns to the
/// given direction (None: as it is) and calls the callback.
/// </summary>
public class Walker : MonoBehaviour {
	// Facing by the angle of the way, in steps of 45 degrees counterclockwise from the right.
	private static readonly Directions[] facings = {
		Directions.Right, Directions.UpRight, Directions.Up, Directions.UpLeft,
		Directions.Left, Directions.DownLeft, Directions.Down, Directions.DownRight
	};

	public float Speed = 80f;
	public Directions Direction = Directions.Down;

	private Vector3 target;
	private Directions arrivalDirection;
	private Action onArrive;

	public bool Walking { get; private set; }

	public void WalkTo(float x, float y, Directions direction, Action onArrive = null) {
		target = new Vector3(x, y, transform.position.z);
		arrivalDirection = direction;
		this.onArrive = onArrive;
		Walking = true;
	}

	/// <summary>
	/// A step that finishes on arrival, after the final turn and the callback.
	/// </summary>
	public ScriptEvent ScriptWalkTo(float x, float y, Directions direction = Directions.None, Action onArrive = null) {
		bool arrived = false;
		return ScriptEvent.Do(() => WalkTo(x, y, direction, () => {
			if (onArrive != null)
				onArrive();
			arrived = true;
		})).Until(() => arrived);
	}

	public ScriptEvent ScriptWalkTo(Vector3 position, Directions direction) {
		return ScriptWalkTo(position.x, position.y, direction);
	}

	/// <summary>
	/// Stops where it is, without the callback.
	/// </summary>
	public void Stop() {
		Walking = false;
		onArrive = null;
	}

	public void SetDirection(Directions direction) {
		if (direction != Directions.None)
			Direction = direction;
	}

	public void TurnTo(Directions direction) {
		SetDirection(direction);
	}

	/// <summary>
	/// A step: turn, call then, finish.
	/// </summary>
	public ScriptEvent ScriptTurnTo(Directions direction, Action then = null) {
		return ScriptEvent.Do(() => {
			TurnTo(direction);
			if (then != null)
				then();
		});
	}

	void Update() {
		if (!Walking)
			return;
		Vector3 from = transform.position;
		if (from.x != target.x || from.y != target.y) {
			double angle = Math.Atan2(target.y - from.y, target.x - from.x) * 180 / Math.PI;
			SetDirection(facings[((int)Math.Round(angle / 45) + 8) % 8]);
			transform.position = Vector3.MoveTowards(from, target, Speed * Time.deltaTime);
			if (transform.position.x != target.x || transform.position.y != target.y)
				return;
		}
		Action arrive = onArrive;
		Stop();
		SetDirection(arrivalDirection);
		if (arrive != null)
			arrive();
	}
}
