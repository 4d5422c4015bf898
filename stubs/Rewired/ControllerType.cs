// Stand-in for Rewired's ControllerType, ControllerStatusChangedEventArgs and InputActionSourceData.
namespace Rewired {
	public enum ControllerType {
		Keyboard = 0,
		Joystick = 2
	}

	public class ControllerStatusChangedEventArgs {
		public readonly string name;
		public readonly int controllerId;
		public readonly ControllerType controllerType;

		public ControllerStatusChangedEventArgs(string name, int controllerId, ControllerType controllerType) {
			this.name = name;
			this.controllerId = controllerId;
			this.controllerType = controllerType;
		}
	}

	/// <summary>One controller that is driving an action at the moment.</summary>
	public struct InputActionSourceData {
		public readonly Controller controller;

		public InputActionSourceData(Controller controller) {
			this.controller = controller;
		}

		public ControllerType controllerType {
			get { return controller.type; }
		}
	}
}
