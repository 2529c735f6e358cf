/*
 * Checks MainCamera through the stub engine with xUnit, which builds a new instance, camera and
 * Start step for each test; the tests then run fixed frames and compare rotations, positions or
 * the frame rate with expected values. Screen and Application are static, so their values carry
 * over between tests unless set again.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class MainCameraTests
{
    MainCamera camera = new MainCamera { camRig = new GameObject(), hourArrow = new GameObject(), minuteArrow = new GameObject(), secondArrow = new GameObject() };
    DateTime date;

    // Start's first step within date's second
    public MainCameraTests(){
        Screen.width = 1080;
        Screen.height = 1920;
        camera.SendMessage("Awake");
        // Each pass starts a fresh Start coroutine and retries if the clock's second changed, e.g.
        // date taken at 12:00:59.999 and the step done at 12:01:00.
        do {
            date = DateTime.Now;
            ((IEnumerator)camera.SendMessage("Start")).MoveNext();
        } while (date.Second != DateTime.Now.Second);
    }

    void Frames(){
        Time.deltaTime = 0.1f;
        // 200 frames of 0.1 s give 20 s of game time.
        for (int i = 0; i < 200; i++) {
            camera.SendMessage("LateUpdate");
        }
    }

    // q and -q are the same turn
    static void AssertTurn(float angle, Vector3 axis, GameObject gameObject){
        // A dot of 0.99999 lets the rotations differ by about 0.5°.
        Assert.InRange(Math.Abs(System.Numerics.Quaternion.Dot(Quaternion.AngleAxis(angle, axis).value, gameObject.transform.rotation.value)), 0.99999f, 1.00001f);
    }

    void AssertRig(float angle){
        Frames();
        AssertTurn(angle, Vector3.up, camera.camRig);
    }

    [Fact]
    public void HandsShowTheTimeOfDay(){
        // At 14:40 the hour hand expects 2 × 30 + 40 / 2 = 80°, with the minutes divided as
        // integers.
        AssertTurn(date.Hour % 12 * 30 + date.Minute / 2, Vector3.left, camera.hourArrow);
        AssertTurn(date.Minute * 6, Vector3.left, camera.minuteArrow);
        AssertTurn(date.Second * 6, Vector3.left, camera.secondArrow);
    }

    [Fact]
    public void OffsetAndSwipesSwingTheRigWithinItsEdges(){
        camera.SetCamOffset("1");
        camera.SetSimulateCamOffset("Left");
        AssertRig(-25f);
        camera.SetCamOffset("abc");
        camera.SetSimulateCamOffset("Right");
        AssertRig(-12.5f);
        camera.SetCamOffset("0.1");
        camera.SetSimulateCamOffset("Right");
        AssertRig(25f);
        camera.SetSimulateCamOffset("Left");
        AssertRig(12.5f);
    }

    [Fact]
    public void TurningThePhoneMovesTheCamera(){
        Screen.width = 1920;
        Screen.height = 1080;
        Frames();
        Assert.Equal("(-54.52, 6.93, 0.00)", camera.transform.localPosition.ToString());
    }

    // "fast" leaves Awake's 45
    [Theory]
    [InlineData("1", 20)]
    [InlineData("2", 40)]
    [InlineData("3", 60)]
    [InlineData("fast", 45)]
    public void FPSLevelSetsTheFrameRate(string level, int fps){
        camera.SetFPSLevel(level);
        Assert.Equal(fps, Application.targetFrameRate);
    }
}
