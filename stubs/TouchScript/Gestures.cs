// Small working replacement for the TouchScript library's gestures, driven by the stand-in's mouse.
using System;
using UnityEngine;

namespace TouchScript.Events
{
	public class GestureStateChangeEventArgs : EventArgs
	{
		public GestureStateChangeEventArgs(Gestures.Gesture.GestureState state)
		{
			State = state;
		}

		public Gestures.Gesture.GestureState State { get; }
	}
}

namespace TouchScript.Gestures
{
	public class Gesture : MonoBehaviour
	{
		/// <summary>
		/// Only four states here; TouchScript's enum also has Idle, Cancelled, Failed and
		/// Recognized.
		/// </summary>
		public enum GestureState { Possible, Began, Changed, Ended }

		public event EventHandler<Events.GestureStateChangeEventArgs> StateChanged;

		protected void SetState(GestureState state)
		{
			StateChanged?.Invoke(this, new Events.GestureStateChangeEventArgs(state));
		}
	}

	// Begins when the pointer goes down on this object or a child of it, changes as it moves, ends when it is released.
	public class PanGesture : Gesture
	{
		bool panning;
		Vector3 lastPoint;

		public Vector3 WorldDeltaPosition { get; private set; }

		void Update()
		{
			Camera eye = Camera.main;
			Vector3 point = eye.ScreenToWorldPoint(Input.mousePosition);
			RaycastHit hit;
			if (Input.GetButtonDown("Fire1"))
			{
				panning = Physics.Raycast(eye.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue) && Holds(hit.transform);
				lastPoint = point;
				if (panning)
				{
					SetState(GestureState.Began);
				}
			}
			else if (panning && Input.GetButton("Fire1"))
			{
				if (point != lastPoint)
				{
					WorldDeltaPosition = point - lastPoint;
					lastPoint = point;
					SetState(GestureState.Changed);
				}
			}
			else if (panning)
			{
				panning = false;
				SetState(GestureState.Ended);
			}
		}

		bool Holds(Transform t)
		{
			return t != null && (t == transform || Holds(t.parent));
		}
	}
}
