using UnityEngine;
using UnityEngine.UI;
using WebRtcCSharp;




    /// <summary>
    /// Test screen for the mobile audio session. The two UnitySetAudioSession methods are called
    /// from the native plugin, so their names must stay as they are.
    /// </summary>
    public class IosHelperUiScript : MonoBehaviour
    {

        //audio playback
        /// <summary>
        /// plays or stops audio playback
        /// </summary>
        public UnityEngine.UI.Text audioOnOffText;
        public AudioSource audioOnOffSource;
        public AudioClip exampleAudio;


        //audio playback
        /// <summary>
        /// creates or removes a looping audio source at runtime
        /// </summary>
        public UnityEngine.UI.Text audioResetText;
        private UnityEngine.AudioSource audioResetSource;

        //checking existing observer interface functionality
        /// <summary>
        /// These methods are called from the native plugin directly
        /// </summary>
        public UnityEngine.UI.Text setAudioSessionActiveText;
        public UnityEngine.UI.Text setAudioSessionInactiveText;

        //testing that the plugin still exists properly
        public UnityEngine.UI.Text testPluginText;

    
        /// <summary>
        /// starts or stops playback of audioOnOffSource
        /// </summary>
        public void ToggleAudioOnOff()
        {
            // The toggle uses the source's actual isPlaying state instead of a stored flag. A clip
            // that ended on its own is started again on the next press.
            bool playState = audioOnOffSource.isPlaying;
            playState = !playState;
            if (playState == true)
            {
                audioOnOffSource.Play();
            }
            else
            {
                audioOnOffSource.Stop();
            }

            audioOnOffText.text = "playstate: " + playState;

        }
        public void AudioReset()
        {
            // A null field means no runtime source exists. Each press either adds a new looping
            // AudioSource component or destroys the current one.
            if (audioResetSource == null) // ui: inactive
            {
                audioResetSource = this.gameObject.AddComponent<AudioSource>();
                audioResetSource.clip = exampleAudio;
                audioResetSource.loop = true;
                audioResetSource.Play();

                audioResetText.text = "audio active";
            }
            else // ui: active
            {
                // Destroy takes effect later in the frame, so the field is cleared at once. The
                // next press then creates a fresh component.
                Destroy(audioResetSource);
                audioResetSource = null;

                audioResetText.text = "audio inactive";
            }
        }

        /// <summary>
        /// called from native plugin
        /// </summary>
        public void UnitySetAudioSessionActive()
        {
            setAudioSessionActiveText.text = "set to active";
        }

        /// <summary>
        /// called from native plugin
        /// </summary>
        public void UnitySetAudioSessionInactive()
        {
            setAudioSessionInactiveText.text = "set to inactive";
        }

        public void TestPlugin()
        {
        }


        //initialize plugin
        /// <summary>
        /// calls the native function that initializes the audio layer. call only once.
        /// </summary>
        public void IosInit()
        {
            Debug.Log("InitAudioLayer started");
            //needs to be started after function calls into language
            WebRtcCSharp.IosHelper.InitAudioLayer();
            Debug.Log("InitAudioLayer completed");
        }
        //plugin test functions
        public void Test1()
        {
        }

        public void Test2()
        {

        }

        //these functions changed the speaker/receiver but this isn't expected functionality at this level
        public void SpeakerOn()
        {
        }

        public void SpeakerOff()
        {
        }

    }
