/*
 * Input contract for a controlled actor: every direction gets Pressed and Released callbacks, the
 * three actions also get a Down callback, and joystick and axis positions arrive as values.
 */
using UnityEngine;

namespace MoreMountains.HighroadEngine
{	
	public interface IActorInput 
	{	
		void MainActionPressed();
		void MainActionDown();
		void MainActionReleased();

		void AltActionPressed();
		void AltActionDown();
		void AltActionReleased();

		void RespawnActionPressed();
		void RespawnActionDown();
		void RespawnActionReleased();

		void LeftPressed();
		void LeftReleased();
		void RightPressed();
		void RightReleased();
		void UpPressed();
		void UpReleased();
		void DownPressed();
		void DownReleased();

		void MobileJoystickPosition(Vector2 value);
		void HorizontalPosition(float value);
		void VerticalPosition(float value);
	}
}
