/*
 * Vehicle controls, steering options, lights, sound, spawning, weapons, the info dialogue, the
 * flare, look-at, water and the creature popup.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlTests
{
    [Fact]
    public void VehicleControlsDriveTheVan()
    {
        Play.Level(1, 0, Play.CloseInfo, "press MyVehicleController.ThrottleInput 1");
        VehicleController van = Play.Get<VehicleController>("Van");
        Assert.Equal(1, van.throttleInput);
        Play.Run("press MyVehicleController.BrakeInput true");
        Assert.Equal(1, van.handbrakeInput);
        Play.Run("press MyVehicleController.ToggleGear", "press MyVehicleController.ThrottleInput 1");
        Assert.Equal(-1, van.throttleInput);
        Assert.Equal(0, van.handbrakeInput);
        Assert.True(Play.Active("ReverseGear"));
        Assert.False(Play.Active("ForwardGear"));
        Play.Run("press MyVehicleController.ButtonSteerInput -1");
        Assert.Equal(-1, van.steerInput);
        Play.Run("drag 100", "wait 0.04");
        Assert.True(van.steerInput > 0.3f);
        Play.Run("wait 1");
        Assert.Equal(0, van.steerInput);
        Play.Run("set SceneController.CurrentSteeringMode 1", "tilt 0.4", "wait 0.04");
        Assert.Equal(0.4f, van.steerInput, 3);
    }

    [Fact]
    public void HiddenControlsAndStandardInputLeaveTheVanAlone()
    {
        Play.Level(1, 0, Play.CloseInfo);
        VehicleController van = Play.Get<VehicleController>("Van");
        Play.Obj("RaceUI").SetActive(false);
        Play.Obj("GearUI").SetActive(false);
        Play.Obj("SteeringWheelUI").SetActive(false);
        Play.Run("press MyVehicleController.ThrottleInput 1", "press MyVehicleController.ToggleGear", "press MyVehicleController.ButtonSteerInput 1", "wait 0.04");
        Assert.Equal(0, van.throttleInput);
        Assert.True(Play.Get<MyVehicleController>("Van").isForward);
        Assert.Equal(0, van.steerInput);
        Play.Get<VehicleStandardInput>("Van").enabled = true;
        Play.Run("set SceneController.CurrentSteeringMode 1", "tilt 0.4", "wait 0.04");
        Assert.Equal(0, van.steerInput);
    }

    [Fact]
    public void ChosenSteeringModeIsHighlighted()
    {
        Play.Start("press MainMenuController.Settings false", "press SteeringOptions.SetSteeringMode 1");
        Assert.True(Play.Active("TiltSelected"));
        Assert.False(Play.Active("ButtonSelected"));
        Play.Run("press SceneController.GotoGamePlayScene", "wait 0.1");
        Assert.True(Play.Active("TiltUI"));
        Assert.False(Play.Active("SteeringButtonsUI"));
        Play.Run(Play.CloseInfo, "press LevelsUIManager.Pause", "press SteeringOptions.SetSteeringMode 0");
        Assert.True(Play.Active("PauseScreen/SteeringSelected/ButtonSelected"));
        Assert.True(Play.Active("SteeringButtonsUI"));
        Assert.False(Play.Active("TiltUI"));
        Assert.Equal(0, SceneController.instance.CurrentSteeringMode);
    }

    [Fact]
    public void LightsAndIndicators()
    {
        Play.Level(1, 0, Play.CloseInfo);
        Renderer brake = Play.Get<Renderer>("BrakeLights");
        Assert.Equal("BrakeLightsOff", brake.material.name);
        Play.Run("press LightsController.SwitchBrakeLights true", "press LevelsUIManager.HeadLightsOn true");
        Assert.Equal("BrakeLightsOn", brake.material.name);
        Assert.True(Play.Active("Van/HeadLight"));
        Assert.True(Play.Active("HeadLightsOn"));
        Light left = Play.Get<Light>("Van/IndicatorLeft"), right = Play.Get<Light>("Van/IndicatorRight");
        AudioSource sound = Play.Get<AudioSource>("Indicator");
        Play.Run("press LevelsUIManager.LeftIndicatorOn true", "wait 0.2");
        Assert.True(left.intensity > 0);
        Assert.Equal(0, right.intensity);
        Assert.True(Play.Active("LeftIndicatorOn"));
        Assert.True(sound.isPlaying);
        Play.Run("press LevelsUIManager.RightIndicatorOn true", "wait 0.2");
        Assert.Equal(0, left.intensity);
        Assert.True(right.intensity > 0);
        Assert.False(Play.Active("LeftIndicatorOn"));
        Play.Run("press LevelsUIManager.BothIndicatorOn true", "wait 0.2");
        Assert.True(left.intensity > 0 && right.intensity > 0);
        Play.Run("press LevelsUIManager.BothIndicatorOn false", "wait 0.1");
        Assert.Equal(0, left.intensity + right.intensity);
        Assert.False(sound.isPlaying);
        Assert.False(Play.Active("BothIndicatorOn"));
        Play.Get<LightsController>("Bus").SwitchLeftIndicator(true);
        Play.Run("wait 0.2");
        Assert.Equal(0, Play.Get<Light>("Bus/IndicatorLeft").intensity);
    }

    [Fact]
    public void SoundSettingsAreStoredAndApplied()
    {
        Play.Start("press MainMenuController.Settings false", "press SoundManager.TurnOffSounds", "press SoundManager.TurnOffMusic");
        Assert.Equal(0, PlayerPrefs.GetFloat("SoundVolume"));
        Assert.Equal(0, Play.Get<AudioSource>("Effects").volume);
        Assert.Equal(0, Play.Get<AudioSource>("Music").volume);
        Play.Get<Slider>("SoundsSlider").value = 0.5f;
        Play.Run("press SoundManager.OnSoundValueChanged", "press SoundManager.TurnOnMusic", "press SceneController.ReloadScene", "wait 0.1");
        Assert.Equal(0.5f, Play.Get<Slider>("SoundsSlider").value);
        Assert.Equal(0.5f, Play.Get<AudioSource>("Effects").volume);
        Assert.Equal(1, Play.Get<AudioSource>("Music").volume);
        Play.Run("press SoundManager.MuteSounds true", "press SoundManager.SetAchievementSound");
        Assert.True(Play.Get<AudioSource>("Effects").mute);
        Assert.Contains("one shot Achievement", Play.Output);
    }

    [Fact]
    public void SoundSourcesTakeTheirShareAndMuteTheOthers()
    {
        Play.Start();
        SoundManager sound = SoundManager.instance;
        PlayerPrefs.SetFloat("SoundVolume", 0.5f);
        AudioSource extra = sound.gameObject.AddComponent<AudioSource>();
        extra.volume = 0.8f;
        sound.AddNewAudioSource(extra);
        sound.AddNewAudioSource(extra);
        Assert.Equal(0.4f, extra.volume, 3);
        Assert.Equal(3, sound._AudioSources.Count);
        sound.MuteSound(sound.SoundAudioSource, false);
        Assert.False(sound.SoundAudioSource.mute);
        Assert.True(extra.mute);
        Assert.True(sound.IndicatorAudioSource.mute);
    }

    [Fact]
    public void PlayerSpawnsInTheChosenVehicle()
    {
        Play.Level(1);
        VehicleCameraController camera = Play.Get<VehicleCameraController>("ThirdPersonCamera");
        Assert.True(Play.Active("Van"));
        Assert.False(Play.Active("Bus"));
        Assert.False(Play.Active("Character"));
        Assert.Equal(VehicleCameraController.Mode.SmoothFollow, camera.mode);
        Assert.Same(Play.Obj("Van/LookAtPoint").transform, camera.target);
        Play.Start("set SceneController.currentVehicle 1", "set SceneController.modeNumber 1", "press SceneController.GotoGamePlayScene", "wait 0.1");
        camera = Play.Get<VehicleCameraController>("ThirdPersonCamera");
        Assert.True(Play.Active("Bus"));
        Assert.False(Play.Active("Van"));
        Assert.Equal(VehicleCameraController.Mode.Orbit, camera.mode);
        Assert.True(SoundManager.instance.isPressureBrake);
        Play.Level(2);
        Assert.True(Play.Active("Character"));
        Assert.False(Play.Active("Van"));
    }

    [Fact]
    public void ChosenWeaponAndShieldAreEnabled()
    {
        Play.Level(2, 0, Play.CloseInfo, "set SceneController.m_currentWeaponIndex 2", "set SceneController.m_currentShieldIndex 1", "press MyWeaponManager.LockWeapons");
        Assert.True(Play.Active("Axe"));
        Assert.False(Play.Active("Sword"));
        Assert.True(Play.Active("AxeIcon"));
        Assert.False(Play.Active("NoWeaponIcon"));
        Assert.True(Play.Active("WoodShield"));
        Assert.False(Play.Active("IronShieldIcon"));
        Assert.Contains("vMeleeManager: Character ready", Play.Output);
        Play.Run("set SceneController.m_currentWeaponIndex -10", "press MyWeaponManager.LockWeapons");
        Assert.False(Play.Active("Axe"));
        Assert.True(Play.Active("NoWeaponIcon"));
    }

    [Fact]
    public void GunPanelFindsItsParts()
    {
        Play.Start("press SceneController.GotoWeaponSelectionScene");
        GunDescription gun = Play.Get<GunDescription>("GunPanel");
        Assert.Same(Play.Get<Text>("Cash/Value"), gun.cash);
        Assert.Same(Play.Get<Text>("Price/Value"), gun.price);
        Assert.Equal(new[] { "Damage", "FireRate", "Accuracy", "Clips", "LockButton" },
            new[] { gun.damage.name, gun.fireRate.name, gun.accuracy.name, gun.noOfClips.name, gun.lockButton.name });
    }

    [Fact]
    public void InfoDialoguePausesAndShowsLinesInTurn()
    {
        Play.Level(1);
        Canvas hud = Play.Get<Canvas>("HUD");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Active("InfoPanel"));
        Assert.True(Play.Active("InfoCamera"));
        Assert.False(Play.Active("ThirdPersonCamera"));
        Assert.False(hud.enabled);
        Assert.Equal("Level 1: something lurks near the lake.", Play.Get<Text>("Line1").text);
        Assert.False(Play.Active("Line2"));
        Play.Run("press InfoController.ChangeChat");
        Assert.False(Play.Active("Line1"));
        Assert.True(Play.Active("Line2"));
        Play.Run("press InfoController.ChangeChat", "press InfoController.ChangeChat");
        Assert.False(Play.Active("Line2"));
        Assert.DoesNotContain("Error", Play.Output);
        Play.Run(Play.CloseInfo);
        Assert.False(Play.Active("InfoPanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(hud.enabled);
        Assert.False(Play.Active("Level1/Info"));
        Assert.True(Play.Active("Level1/Parking"));
        Assert.True(Play.Active("ThirdPersonCamera"));
        Assert.False(Play.Active("InfoCamera"));
        Play.Obj("Level1/Info").SetActive(true);
        Assert.True(Play.Active("Line1"));
        Assert.False(Play.Active("Line2"));
    }

    [Fact]
    public void FlareHitsThePlayerAndGoesOut()
    {
        Play.Level(2, 0, Play.CloseInfo, "trigger Character Flare");
        Assert.Contains("vMeleeAttackObject: HitBox hit Character", Play.Output);
        Assert.False(Play.Active("Flare"));
        Assert.False(Play.Get<VampireFlare>("Flare").shouldThrow);
    }

    [Fact]
    public void FlareSkipsOtherLayersItsOwnerAndUnthrownHits()
    {
        Play.Level(1, 0, Play.CloseInfo, "trigger Van Flare");
        Assert.True(Play.Active("Flare"));
        Play.Level(2, 0, Play.CloseInfo, "set VampireFlare.shouldThrow false", "trigger Character Flare");
        Assert.False(Play.Active("Flare"));
        Play.Level(2, 0, Play.CloseInfo);
        GameObject vampire = Play.Obj("Vampire");
        vampire.layer = LayerMask.NameToLayer("Player");
        vampire.AddComponent<Collider>();
        Play.Run("trigger Vampire Flare");
        Assert.False(Play.Active("Flare"));
        Assert.DoesNotContain(" hit ", Play.Output);
    }

    [Fact]
    public void HeadLooksAtTargetWhileIKActive()
    {
        Play.Level(2, 0, Play.CloseInfo, "set IKControl.ikActive true", "wait 0.04");
        Animator animator = Play.Get<Animator>("Character");
        Assert.Equal(1, animator.lookAtWeight);
        Assert.Equal(20, animator.lookAtPosition.z);
        Play.Run("set IKControl.ikActive false", "wait 0.04");
        Assert.Equal(0, animator.lookAtWeight);
        Assert.Equal(0, animator.ikRotationWeights[AvatarIKGoal.RightHand]);
    }

    [Fact]
    public void WaterTextureScrollsWithTime()
    {
        Play.Level(1, 0, Play.CloseInfo, "wait 1");
        Vector2 offset = Play.Get<Renderer>("Water").material.mainTextureOffset;
        Assert.True(offset.y > 0);
        Assert.Equal(Time.time * 0.01f, offset.y, 5);
    }

    [Fact]
    public void CreaturePopupHidesAfterTwoSeconds()
    {
        Play.Level(1, 0, Play.CloseInfo, "wait 1.5");
        Assert.True(Play.Active("CreatureFoundPopup"));
        Play.Run("wait 1");
        Assert.False(Play.Active("CreatureFoundPopup"));
    }
}
