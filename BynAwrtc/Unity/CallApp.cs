using Byn.Awrtc.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Byn.Awrtc.Unity
{
    /// <summary>
    /// The toggles of the call app's UI.
    /// </summary>
    public class CallAppUi : MonoBehaviour
    {
        public Toggle uAudioToggle;
        public Toggle uVideoToggle;
    }

    /// <summary>
    /// Call app: joining an address configures a call and listens on it; if someone else listens
    /// there already, it calls that address instead. Needs a CallAppUi on the same object.
    /// </summary>
    public class CallApp : MonoBehaviour
    {
        protected CallAppUi mUi;
        protected ICall mCall;
        private string mAddress;

        protected virtual void Start()
        {
            mUi = gameObject.GetComponent<CallAppUi>();
            // The factory is made on first access, so it is ready here.
            if (UnityCallFactory.Instance.InternalFactory != null)
            {
                OnCallFactoryReady();
            }
        }

        protected virtual void OnCallFactoryReady()
        {
        }

        public virtual MediaConfig CreateMediaConfig()
        {
            return new MediaConfig() { Audio = mUi.uAudioToggle.isOn, Video = mUi.uVideoToggle.isOn };
        }

        /// <summary>
        /// Called by the UI's join button.
        /// </summary>
        public void Join(string address)
        {
            Cleanup();
            mAddress = address;
            mCall = UnityCallFactory.Instance.InternalFactory.CreateCall(new SignalingConfig(new TestSignalingSystem()), new IceServer[0]);
            mCall.CallEvent += Call_CallEvent;
            mCall.Configure(CreateMediaConfig());
        }

        protected virtual void Call_CallEvent(object sender, CallEventArgs e)
        {
            Debug.Log(name + ": call event " + e.Type);
            if (e.Type == CallEventType.ConfigurationComplete)
            {
                mCall.Listen(mAddress);
            }
            else if (e.Type == CallEventType.ListeningFailed)
            {
                mCall.Call(mAddress);
            }
        }

        protected virtual void Update()
        {
            if (mCall != null)
            {
                mCall.Update();
            }
        }

        protected virtual void OnDestroy()
        {
            Cleanup();
        }

        private void Cleanup()
        {
            if (mCall != null)
            {
                mCall.CallEvent -= Call_CallEvent;
                mCall.Dispose();
                mCall = null;
            }
        }
    }
}
