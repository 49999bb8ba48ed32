/*
 * Routes on-screen stick and button input to the local player's rigidbody, view pivot and follow
 * camera, or to the free camera when there is no player or the player is locked. setController
 * decides which stick layout and buttons are visible, from the "Joy" preference and a mode number.
 * Lock switches that mode between 2 and 3 and starts the LockEn coroutine, which flickers the
 * player's shader before freezing the rigidbody. The input methods share the PC and FC references
 * and the addspeed field, and several of them fetch FC from the main camera when it is missing.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using System.Collections;


public class JoystickConnecter : MonoBehaviour {
    /// <summary>
    /// Whether this is set and PC.Lock is false decides, in most input methods, whether input moves
    /// the player or the free camera.
    /// </summary>
    public Player_Controller PC;
    /// <summary>
    /// Assigned from Camera.main by Move, MoveSeeker or Rote when those calls find it null.
    /// </summary>
    public FollowCamera FC;

    public GameObject Joy1;
    public GameObject Joy2;
    public GameObject Rote2;
    public GameObject Rote3;
    public GameObject Move2;
    public GameObject Move4;

    public ETCButton LockButton1;
    public ETCButton LockButton2;

    public GameObject JumpButton1;
    public GameObject JumpButton2;
    public GameObject BoomButton1;
    public GameObject BoomButton2;

    public GameObject Lowbutton1;
    public GameObject Lowbutton2;

    public GameObject UD21;
    public GameObject UD22;

    public GameObject UD;
    public GameObject LR;

    /// <summary>
    /// Lock button sprites: lock1 shows the unlocked state and lock2 the locked state, swapped by
    /// Lock().
    /// </summary>
    public Sprite lock1;
    public Sprite lock2;

    /// <summary>
    /// Started when the player locks and stopped when the player unlocks.
    /// </summary>
    public AudioSource AS;

    /// <summary>
    /// Last mode passed to setController. resetController re-applies it, and Rote uses it to choose
    /// the yaw multiplier.
    /// </summary>
    public int JoyMode;

    /// <summary>
    /// Extra speed of 0.6 while PC.addSpeed is positive, else 0. Move and MoveSeeker recompute it
    /// on every call.
    /// </summary>
    float addspeed;

    /// <summary>
    /// Hides both stick roots and clears the input axes so a held stick stops feeding input. After
    /// 0.3 seconds, resetController restores the layout for the current JoyMode. Invoke looks the
    /// method up by its string name.
    /// </summary>
    public void setControllerDis() {
        Joy1.SetActive(false);
        Joy2.SetActive(false);
        Input.ResetInputAxes();
        Invoke("resetController", 0.3f);
    }

    void resetController() {
        setController(JoyMode);
    }

    /// <summary>
    /// Runs two independent switches. The first reads "Joy", which defaults to 2 when unset. Value
    /// 0 shows only Joy1 and leaves the Rote/Move children as they were. Value 1 shows Joy2 with
    /// Rote2 and Move2, value 2 shows Joy2 with Rote3 and Move2, and any other value shows Joy2
    /// with Rote3 and Move4. The second switch, on i, sets the buttons. Values outside 0 to 4 leave
    /// the buttons unchanged.
    /// </summary>
    public void setController(int i) {
		JoyMode = i;

        if(PlayerPrefs.GetInt("Joy", 2) == 0) {
            Joy1.SetActive(true);
            Joy2.SetActive(false);
        } else if(PlayerPrefs.GetInt("Joy", 2) == 1)  {
            Joy1.SetActive(false);
            Joy2.SetActive(true);

            Rote2.SetActive(true);
            Rote3.SetActive(false);

            Move2.SetActive(true);
            Move4.SetActive(false);
        } else if(PlayerPrefs.GetInt("Joy", 2) == 2) {
            Joy1.SetActive(false);
            Joy2.SetActive(true);

            Rote2.SetActive(false);
            Rote3.SetActive(true);

            Move2.SetActive(true);
            Move4.SetActive(false);
        } else {
            Joy1.SetActive(false);
            Joy2.SetActive(true);

            Rote2.SetActive(false);
            Rote3.SetActive(true);

            Move2.SetActive(false);
            Move4.SetActive(true);
        }

        // Mode 0 hides the lock, jump, boom and low buttons. It is the only mode that calls
        // AdButtonCall instead of hiding Adview.
        if(i == 0) {
            LockButton1.gameObject.SetActive(false);
            LockButton2.gameObject.SetActive(false);

            JumpButton1.SetActive(false);
            JumpButton2.SetActive(false);

            UD.SetActive(true);
            LR.SetActive(true);

            BoomButton1.SetActive(false);
            BoomButton2.SetActive(false);

            Lowbutton1.SetActive(false);
            Lowbutton2.SetActive(false);

            UD21.SetActive(true);
            UD22.SetActive(true);

            GameManager.GM.AdButtonCall();
        } else if(i == 1) {
            LockButton1.gameObject.SetActive(false);
            LockButton2.gameObject.SetActive(false);

            JumpButton1.SetActive(true);
            JumpButton2.SetActive(true);

            UD.SetActive(true);
            LR.SetActive(true);

            BoomButton1.SetActive(false);
            BoomButton2.SetActive(false);

            Lowbutton1.SetActive(true);
            Lowbutton2.SetActive(true);

            UD21.SetActive(true);
            UD22.SetActive(true);

            ViewManager.VM.Adview.SetActive(false);
        } else if(i == 2) {
            LockButton1.gameObject.SetActive(true);
            LockButton2.gameObject.SetActive(true);

            JumpButton1.SetActive(true);
            JumpButton2.SetActive(true);

            UD.SetActive(true);
            LR.SetActive(true);

            BoomButton1.SetActive(false);
            BoomButton2.SetActive(false);

            Lowbutton1.SetActive(false);
            Lowbutton2.SetActive(false);

            UD21.SetActive(true);
            UD22.SetActive(true);

            ViewManager.VM.Adview.SetActive(false);
        } else if(i == 3) {
            LockButton1.gameObject.SetActive(true);
            LockButton2.gameObject.SetActive(true);

            JumpButton1.SetActive(false);
            JumpButton2.SetActive(false);

            UD.SetActive(true);
            LR.SetActive(true);

            BoomButton1.SetActive(false);
            BoomButton2.SetActive(false);

            Lowbutton1.SetActive(false);
            Lowbutton2.SetActive(false);

            UD21.SetActive(true);
            UD22.SetActive(true);

            ViewManager.VM.Adview.SetActive(false);
        } else if(i == 4) {
            LockButton1.gameObject.SetActive(false);
            LockButton2.gameObject.SetActive(false);

            JumpButton1.SetActive(true);
            JumpButton2.SetActive(true);

            UD.SetActive(true);
            LR.SetActive(true);

            BoomButton1.SetActive(false);
            BoomButton2.SetActive(false);

            Lowbutton1.SetActive(true);
            Lowbutton2.SetActive(true);

            UD21.SetActive(false);
            UD22.SetActive(false);

            ViewManager.VM.Adview.SetActive(false);
        }
    }

    /// <summary>
    /// Tank-style control: vec.y pushes the player forward or back and vec.x turns it. Example:
    /// move_speed 3, addSpeed positive and lowSpeed 0.5 with vec.y 1 gives (3 + 0.6 - 0.5) × 1 =
    /// 3.1 of velocity change per call. Pushes add up across calls until MoveEnd zeroes the
    /// velocity.
    /// </summary>
    public void Move(Vector2 vec) {
        if((PC != null && !PC.Lock)) {
            if(PC.Alive) {
                if(PC.addSpeed > 0) {
                    addspeed = 0.6f;
                } else {
                    addspeed = 0f;
                }

                // Forward is flattened to the XZ plane and re-normalized, so a tilted body neither
                // weakens the push nor lifts the player.
                PC.rb.AddForce(new Vector3(PC.transform.forward.x, 0f, PC.transform.forward.z).normalized * ((PC.move_speed + addspeed - PC.lowSpeed) * vec.y), ForceMode.VelocityChange);
                PC.transform.Rotate(PC.transform.up * (vec.x * (PC.rote_speed + addspeed)));

                // Only forward or back input sets Speed to 1, so turning alone does not start the
                // run animation. MoveEnd sets it back to 0.
                if(vec.y != 0) {
                    PC.ani.SetFloat("Speed", 1f);
                }
            }
        } else if(FC != null) {
            // Free camera: yaw changes by 2 degrees per unit of vec.x and the camera slides 0.3
            // units per unit of vec.y along its flattened forward. Roll is forced to 0.
            float yaw = FC.transform.rotation.eulerAngles.y + (vec.x * 2);

            FC.transform.position = FC.transform.position + new Vector3(FC.transform.forward.x, 0f, FC.transform.forward.z) * vec.y * 0.3f;
            FC.transform.rotation = Quaternion.Euler(new Vector3(FC.transform.rotation.eulerAngles.x, yaw, 0));
        } else if(FC == null) {
            FC = Camera.main.GetComponent<FollowCamera>();
        }
    }

    /// <summary>
    /// Strafing variant of Move: vec.x pushes along the flattened right vector instead of turning.
    /// Any nonzero axis starts the run animation.
    /// </summary>
    public void MoveSeeker(Vector2 vec) {
        if((PC != null && !PC.Lock)) {
            if(PC.Alive) {
                if(PC.addSpeed > 0) {
                    addspeed = 0.6f;
                } else {
                    addspeed = 0f;
                }

                PC.rb.AddForce(new Vector3(PC.transform.forward.x, 0f, PC.transform.forward.z).normalized * ((PC.move_speed + addspeed - PC.lowSpeed) * vec.y), ForceMode.VelocityChange);
                PC.rb.AddForce(new Vector3(PC.transform.right.x, 0f, PC.transform.right.z).normalized * ((PC.move_speed + addspeed - PC.lowSpeed) * vec.x), ForceMode.VelocityChange);

                if(vec.y != 0 || vec.x != 0) {
                    PC.ani.SetFloat("Speed", 1f);
                }
            }
        } else if(FC != null) {
            // The free camera pans on both axes at 0.3 units per unit of input without rotating.
            FC.transform.position = FC.transform.position + new Vector3(FC.transform.forward.x, 0f, FC.transform.forward.z) * vec.y * 0.3f;
            FC.transform.position = FC.transform.position + new Vector3(FC.transform.right.x, 0f, FC.transform.right.z) * vec.x * 0.3f;
        } else if(FC == null) {
            FC = Camera.main.GetComponent<FollowCamera>();
        }
    }

    /// <summary>
    /// Both axes are clamped to ±6.5 so a large drag delta changes pitch by at most 6.5 degrees per
    /// call. Yaw changes by at most 13 degrees, or 11.375 outside mode 1.
    /// </summary>
    public void Rote(Vector2 vec) {
        float tempY = vec.y;
        float tempX = vec.x;

        if(tempY > 6.5f) {
            tempY = 6.5f;
        } else if(tempY < -6.5f) {
            tempY = -6.5f;
        }

        if(tempX > 6.5f) {
            tempX = 6.5f;
        } else if(tempX < -6.5f) {
            tempX = -6.5f;
        }

        if((PC != null && !PC.Lock)) {
            // Red team pitch window wraps around 0 and covers euler x above 300 or below about 50.
            // Inside the window, tempY is subtracted directly, so positive input tilts up; for
            // example, 40 with tempY 3 becomes 37. Outside the window, the rotation eases toward
            // the boundary with a Lerp factor of fixedDeltaTime × 5.
            if(PC.PCTeam == PunTeams.Team.red) {
                if(tempY > 0) {
                    if(PC.ViewPoint.rotation.eulerAngles.x > 300 || PC.ViewPoint.rotation.eulerAngles.x < 49.9f) {
                        PC.ViewPoint.rotation = Quaternion.Euler(new Vector3(PC.ViewPoint.rotation.eulerAngles.x - tempY, PC.ViewPoint.rotation.eulerAngles.y, PC.ViewPoint.rotation.eulerAngles.z));
                    } else {
                        PC.ViewPoint.rotation = Quaternion.Lerp(PC.ViewPoint.rotation, Quaternion.Euler(new Vector3(300.1f, PC.ViewPoint.rotation.eulerAngles.y, PC.ViewPoint.rotation.eulerAngles.z)), Time.fixedDeltaTime * 5);
                    }
                } else if(tempY < 0) {
                    if(PC.ViewPoint.rotation.eulerAngles.x < 50 || PC.ViewPoint.rotation.eulerAngles.x > 300.1f) {
                        PC.ViewPoint.rotation = Quaternion.Euler(new Vector3(PC.ViewPoint.rotation.eulerAngles.x - tempY, PC.ViewPoint.rotation.eulerAngles.y, PC.ViewPoint.rotation.eulerAngles.z));
                    } else {
                        PC.ViewPoint.rotation = Quaternion.Lerp(PC.ViewPoint.rotation, Quaternion.Euler(new Vector3(49.9f, PC.ViewPoint.rotation.eulerAngles.y, PC.ViewPoint.rotation.eulerAngles.z)), Time.fixedDeltaTime * 5);
                    }
                }
            } else {
                // Other teams keep pitch roughly between 10 and 60 degrees, easing back to 10.1 or
                // 59.9 when input pushes past a bound.
                if(tempY > 0) {
                    if(PC.ViewPoint.rotation.eulerAngles.x > 10) {
                        PC.ViewPoint.rotation = Quaternion.Euler(new Vector3(PC.ViewPoint.rotation.eulerAngles.x - tempY, PC.ViewPoint.rotation.eulerAngles.y, PC.ViewPoint.rotation.eulerAngles.z));
                    } else {
                        PC.ViewPoint.rotation = Quaternion.Lerp(PC.ViewPoint.rotation, Quaternion.Euler(new Vector3(10.1f, PC.ViewPoint.rotation.eulerAngles.y, PC.ViewPoint.rotation.eulerAngles.z)), Time.fixedDeltaTime * 5);
                    }
                } else if(tempY < 0) {
                    if(PC.ViewPoint.rotation.eulerAngles.x < 60) {
                        PC.ViewPoint.rotation = Quaternion.Euler(new Vector3(PC.ViewPoint.rotation.eulerAngles.x - tempY, PC.ViewPoint.rotation.eulerAngles.y, PC.ViewPoint.rotation.eulerAngles.z));
                    } else {
                        PC.ViewPoint.rotation = Quaternion.Lerp(PC.ViewPoint.rotation, Quaternion.Euler(new Vector3(59.9f, PC.ViewPoint.rotation.eulerAngles.y, PC.ViewPoint.rotation.eulerAngles.z)), Time.fixedDeltaTime * 5);
                    }
                }
            }

            // Yaw uses ×2 in mode 1 and ×1.75 otherwise. With tempX 6.5 that is 13 or 11.375
            // degrees.
            if(JoyMode == 1) {
                PC.transform.Rotate(PC.transform.up * (tempX * 2f));
            } else {
                PC.transform.Rotate(PC.transform.up * (tempX * 1.75f));
            }
        } else if(FC != null) {
            // Free camera: yaw uses ×2 and pitch uses ×1.5 with inverted sign, roll is 0, and
            // pitch has no clamp here.
            float yaw = FC.transform.rotation.eulerAngles.y + (tempX * 2);
            float pitch = FC.transform.rotation.eulerAngles.x - (tempY * 1.5f);

            FC.transform.rotation = Quaternion.Euler(new Vector3(pitch, yaw, 0));
        } else if(FC == null) {
            FC = Camera.main.GetComponent<FollowCamera>();
        }
    }

    /// <summary>
    /// Zeroes the velocity so the VelocityChange pushes added by Move and MoveSeeker do not carry
    /// on after the stick is released.
    /// </summary>
    public void MoveEnd() {
        if(PC) {
            PC.ani.SetFloat("Speed", 0f);
            PC.rb.velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// timejump acts as a cooldown: this sets it to 1.5 and jumps only while it is at or below 0.
    /// The impulse is 7 - 2 × lowSpeed; for example, lowSpeed 0.5 gives 6. JumpExit clears the Jump
    /// bool when the animator leaves the jump state.
    /// </summary>
    public void Jump() {
        if(PC && PC.timejump <= 0f) {
            PC.timejump = 1.5f;
            PC.rb.AddForce(PC.transform.up * (7 - PC.lowSpeed * 2), ForceMode.VelocityChange);
            PC.ani.SetBool("Jump", true);

            SoundManager.SM.PlayAudio(SoundManager.SM.Jump);
        }
    }

    public void Boom() {
        // Checks the team stored on GameManager rather than PC.PCTeam.
        if(PC  && GameManager.GM.Team == PunTeams.Team.red) {
            PC.HitBoom();
        }
    }

    public void Dead() {
        if(PC != null) {
            PC.Alive = false;
        }
    }

    /// <summary>
    /// While the player is alive and locked, this moves FC right by 8 × fixedDeltaTime per call
    /// (0.16 units at 0.02). Otherwise it pushes the player right. This branch uses FC without
    /// first assigning it.
    /// </summary>
    public void Right() {
        if(PC != null) {
            if(PC.Alive) {
                if(PC.Lock) {
                    FC.transform.position = FC.transform.position + FC.transform.right * Time.fixedDeltaTime * 8;
                } else {
                    PC.rb.AddForce(PC.transform.right.normalized * PC.move_speed, ForceMode.VelocityChange);
                    PC.ani.SetFloat("Speed", 1f);
                }
            }
        } else if(FC != null) {
            FC.transform.position = FC.transform.position + FC.transform.right * Time.fixedDeltaTime * 8;
        }
    }

    /// <summary>
    /// Mirror of Right: same speeds, opposite direction.
    /// </summary>
    public void Left() {
        if(PC != null) {
            if(PC.Alive) {
                if(PC.Lock) {
                    FC.transform.position = FC.transform.position - FC.transform.right * Time.fixedDeltaTime * 8;
                } else {
                    PC.rb.AddForce(PC.transform.right.normalized * PC.move_speed * -1, ForceMode.VelocityChange);
                    PC.ani.SetFloat("Speed", 1f);
                }
            }
        } else if(FC != null) {
            FC.transform.position = FC.transform.position - FC.transform.right * Time.fixedDeltaTime * 8;
        }
    }

    /// <summary>
    /// Raises the view pivot, or the free camera, by 8 × fixedDeltaTime per call until its world y
    /// reaches 20.
    /// </summary>
    public void CameraUp() {
        if((PC != null && !PC.Lock)) {
            if(PC.ViewPoint.position.y < 20f) {
                PC.ViewPoint.position = new Vector3(PC.ViewPoint.position.x, PC.ViewPoint.position.y + Time.fixedDeltaTime * 8, PC.ViewPoint.position.z);
            }
        } else if(FC != null) {
            if(FC.transform.position.y < 20f) {
                FC.transform.position = new Vector3(FC.transform.position.x, FC.transform.position.y + Time.fixedDeltaTime * 8, FC.transform.position.z);
            }
        }
    }

    /// <summary>
    /// The pivot stops 1 unit above the player's origin. The free camera stops at -4.5 when map
    /// type is 4, and at 0.5 otherwise.
    /// </summary>
    public void CameraDown() {
        if(PC != null && !PC.Lock) {
            if(PC.ViewPoint.position.y > PC.transform.position.y + 1f) {
                PC.ViewPoint.position = new Vector3(PC.ViewPoint.position.x, PC.ViewPoint.position.y - Time.fixedDeltaTime * 8, PC.ViewPoint.position.z);
            }
        } else if(FC != null) {
            if(GameManager.GM.MM.Type == 4) {
                if(FC.transform.position.y > -4.5f) {
                    FC.transform.position = new Vector3(FC.transform.position.x, FC.transform.position.y - Time.fixedDeltaTime * 8, FC.transform.position.z);
                }
            } else {
                if(FC.transform.position.y > 0.5f) {
                    FC.transform.position = new Vector3(FC.transform.position.x, FC.transform.position.y - Time.fixedDeltaTime * 8, FC.transform.position.z);
                }
            }
        }
    }

    /// <summary>
    /// Crouch toggle for red team only: flips PC.Low and sets the follow camera offset to -1.75 or
    /// 0 to match.
    /// </summary>
    public void Low2() {
        if(PC != null) {
            if(PC.PCTeam == PunTeams.Team.red) {
                if(PC.Low) {
                    FC.Low = 0f;
                    PC.Low = false;
                } else {
                    FC.Low = -1.75f;
                    PC.Low = true;
                }
            }
        }
    }

    /// <summary>
    /// Press half of a hold-to-crouch pair with Lowd: it only shifts the camera offset and leaves
    /// PC.Low unchanged. It does nothing while the player is dead.
    /// </summary>
    public void Low() {
        if(PC != null) {
            if(PC.Alive) {
                FC.Low = -1.75f;
            }
        }
    }

    public void Lowd() {
        if(PC != null) {
            if(PC.Alive) {
                FC.Low = 0f;
            }
        }
    }

    /// <summary>
    /// Toggles lock for living blue-team players only. Unlocking restores physics and the camera
    /// target, sets the shader, switches to layout 2 and plays the unlock sound. Locking sets
    /// PC.Lock at once, so stick input moves the free camera. Velocity is zeroed and gravity turned
    /// off, but the body only becomes kinematic when LockEn finishes. Clearing FC.Target detaches
    /// the camera before layout 3 is set.
    /// </summary>
    public void Lock() {
        if(PC != null && PC.Alive && PC.PCTeam == PunTeams.Team.blue) {
            if(PC.Lock) {
                if(AS.isPlaying) {
                    AS.Stop();
                }

                // A coroutine started by its string name can only be stopped by that name.
                // Stopping it before starting it again prevents two flicker loops from running at
                // once.
                StopCoroutine("LockEn");

                PC.Lock = false;
                PC.rb.isKinematic = false;
                PC.rb.useGravity = true;

                LockButton1.normalSprite = lock1;
                LockButton1.pressedSprite = lock1;
                LockButton2.normalSprite = lock1;
                LockButton2.pressedSprite = lock1;

                FC.Target = PC.ViewPoint;

                if(PC.MR != null) {
                    PC.MR.material.shader = GameManager.GM.shader;
                }

                // Goes through GameManager.GM.JC rather than this instance, so the layout changes
                // on whichever connecter is registered there.
                GameManager.GM.JC.setController(2);
                SoundManager.SM.PlayAudio(SoundManager.SM.Lockoff);
            } else {
                PC.Lock = true;
                PC.rb.velocity = Vector3.zero;
                PC.rb.useGravity = false;

                StopCoroutine("LockEn");
                StartCoroutine("LockEn");

                FC.Target = null;

                LockButton1.normalSprite = lock2;
                LockButton1.pressedSprite = lock2;
                LockButton2.normalSprite = lock2;
                LockButton2.pressedSprite = lock2;

                GameManager.GM.JC.setController(3);
                AS.Play();
            }
        }
    }

    /// <summary>
    /// Alternates the shader every 0.2 seconds of real time, so timeScale has no effect: even
    /// counts use GM.shader and odd counts use originshader. On the pass where count reaches 7,
    /// after 1.4 seconds, it makes the body kinematic, plays the Lock sound, restores originshader
    /// and exits the loop.
    /// </summary>
    IEnumerator LockEn() {
        int count = 0;
        bool flickering = true;

        while(flickering) {
            if(PC != null && count % 2 == 0) {
                if(PC.MR != null) {
                    PC.MR.material.shader = GameManager.GM.shader;
                }
            } else {
                if(PC != null && PC.MR != null) {
                    PC.MR.material.shader = GameManager.GM.originshader;
                }
            }

            if(count >= 7) {
                if(PC != null) {
                    PC.Lock = true;
                    PC.rb.isKinematic = true;

                    SoundManager.SM.PlayAudio(SoundManager.SM.Lock);

                    if(PC.MR != null) {
                        PC.MR.material.shader = GameManager.GM.originshader;
                    }
                }
                flickering = false;
            }

            count++;
            yield return new WaitForSecondsRealtime(0.2f);
        }
    }

    /// <summary>
    /// Tilts GameManager.GM.fcamera up by 1 degree per call. FC is used only to pick the branch.
    /// Red team may tilt while x is above 330 or at most 35. Other teams tilt the target pivot, or
    /// the camera itself when there is no target, while x is above 1.
    /// </summary>
    public void ViewUp() {
        if(PC != null) {
            if(PC.PCTeam == PunTeams.Team.red) {
                if(GameManager.GM.fcamera.Target.rotation.eulerAngles.x > 330 || GameManager.GM.fcamera.Target.rotation.eulerAngles.x <= 35) {
                    GameManager.GM.fcamera.Target.rotation = Quaternion.Euler(new Vector3(GameManager.GM.fcamera.Target.rotation.eulerAngles.x - 1f, GameManager.GM.fcamera.Target.rotation.eulerAngles.y, GameManager.GM.fcamera.Target.rotation.eulerAngles.z));
                }
            } else {
                if(GameManager.GM.fcamera.Target != null) {
                    if(GameManager.GM.fcamera.Target.rotation.eulerAngles.x > 1) {
                        GameManager.GM.fcamera.Target.rotation = Quaternion.Euler(new Vector3(GameManager.GM.fcamera.Target.rotation.eulerAngles.x - 1f, GameManager.GM.fcamera.Target.rotation.eulerAngles.y, GameManager.GM.fcamera.Target.rotation.eulerAngles.z));
                    }
                } else if(GameManager.GM.fcamera.transform.rotation.eulerAngles.x > 1) {
                    GameManager.GM.fcamera.transform.rotation = Quaternion.Euler(new Vector3(GameManager.GM.fcamera.transform.rotation.eulerAngles.x - 1f, GameManager.GM.fcamera.transform.rotation.eulerAngles.y, GameManager.GM.fcamera.transform.rotation.eulerAngles.z));
                }
            }
        } else if(FC != null) {
            if(GameManager.GM.fcamera.transform.rotation.eulerAngles.x > 1) {
                GameManager.GM.fcamera.transform.rotation = Quaternion.Euler(new Vector3(GameManager.GM.fcamera.transform.rotation.eulerAngles.x - 1f, GameManager.GM.fcamera.transform.rotation.eulerAngles.y, GameManager.GM.fcamera.transform.rotation.eulerAngles.z));
            }
        }
    }

    /// <summary>
    /// Tilts down by 1 degree per call. Red team may tilt while x is below 30 or at least 325.
    /// Everyone else may tilt until x reaches 60.
    /// </summary>
    public void ViewDown() {
        if(PC != null) {
            if(PC.PCTeam == PunTeams.Team.red) {
                if(GameManager.GM.fcamera.Target.rotation.eulerAngles.x < 30 || GameManager.GM.fcamera.Target.rotation.eulerAngles.x >= 325) {
                    GameManager.GM.fcamera.Target.rotation = Quaternion.Euler(new Vector3(GameManager.GM.fcamera.Target.rotation.eulerAngles.x + 1f, GameManager.GM.fcamera.Target.rotation.eulerAngles.y, GameManager.GM.fcamera.Target.rotation.eulerAngles.z));
                }
            } else {
                if(GameManager.GM.fcamera.Target != null) {
                    if(GameManager.GM.fcamera.Target.rotation.eulerAngles.x < 60) {
                        GameManager.GM.fcamera.Target.rotation = Quaternion.Euler(new Vector3(GameManager.GM.fcamera.Target.rotation.eulerAngles.x + 1f, GameManager.GM.fcamera.Target.rotation.eulerAngles.y, GameManager.GM.fcamera.Target.rotation.eulerAngles.z));
                    }
                } else if(GameManager.GM.fcamera.transform.rotation.eulerAngles.x < 60) {
                    GameManager.GM.fcamera.transform.rotation = Quaternion.Euler(new Vector3(GameManager.GM.fcamera.transform.rotation.eulerAngles.x + 1f, GameManager.GM.fcamera.transform.rotation.eulerAngles.y, GameManager.GM.fcamera.transform.rotation.eulerAngles.z));
                }
            }
        } else if(FC != null) {
            if(GameManager.GM.fcamera.transform.rotation.eulerAngles.x < 60) {
                GameManager.GM.fcamera.transform.rotation = Quaternion.Euler(new Vector3(GameManager.GM.fcamera.transform.rotation.eulerAngles.x + 1f, GameManager.GM.fcamera.transform.rotation.eulerAngles.y, GameManager.GM.fcamera.transform.rotation.eulerAngles.z));
            }
        }
    }

    /// <summary>
    /// Empty, so calling it has no effect.
    /// </summary>
    public void Viewd() {

    }
}
