using UnityEngine;

/// <summary>
/// One traffic car. It moves along local z in its lane, brakes from two forward raycasts, and may
/// change lane once per pass near the player. It is recycled ahead of or behind the player when it
/// drifts too far away.
/// </summary>
public class trafic : MonoBehaviour {
    float z;//Z = forward
    public float speedmin;//Min value of the speed
    public float speedmax;//Max value of the speed
    public float distanceforward;//Min distance of the traffic car should be forwards of the player car
    public float distanceback;//Min distance of the traffic car should be backwards of the player car
    float speed;//Desired speed
    /// <summary>
    /// speed is the target picked per spawn. currentspeed is the value actually used, and it stays
    /// within 0..speed.
    /// </summary>
    float currentspeed;//Current speed
    int currentcar;//Index of the car shown from carprefab
    public GameObject player;//Reference to the player's car
    public GameObject currentProps;//Reference to the cars selector
    bool left;//A check to see what happens when an obstacle is ahead
    bool right;//A check to see what happens when an obstacle is ahead
    [HideInInspector]
    public bool crash;//Determines if the car can be crashed or not
    public bool reverse;//If the road is directional 
    public bool multipleCars;//Multiple cars will generate
    public GameObject[] wheels;//Wheels of the cars spinning
    public GameObject[] carprefab;//An array of different car prefabs for multiple car generation
    private ColorRandom script;//A reference to the Color Randomizer script to inject new colors into appearing cars
    private TrafficLods trafficLods;//A reference to the LOD Group so lod level can be corrected
    private float x;//X position of the generating car
    private float xDefault;//Correct X position of the generating car
    public float turnLeftX;//X Position for the left side of the lane changer
    public float turnRightX;//X Position for the right side of the lane changer
    public bool canTurnLeft;//If they can change lane to left
    public bool canTurnRight;//If they can change lane to right
    public bool turnLeft;//If they are changing lane to left
    public bool turnRight;//If they are changing lane to right
    private GameObject turnSignalLeft;//Texture of the left turn signal
    private GameObject turnSignalRight;//Texture of the right turn signal
    private GameObject stopSignals;//Texture of the stop signal
	private float seconds;//Incremented seconds of lane changing delay
    private bool turnSignalsLeftOn;//If the left turn signal is on or off
    private bool turnSignalsRightOn;//If the right turn signal is on or off
    private bool isAdjanceLane;//Lane change is true
    private bool isBraking;//Braking lights are on
    public bool isCheckRandom;//if car should check for lane change
    private bool isCancellChangeLane;//If car should cancell lane change
    private Collider currentCar;//If there is a car to the left/right of this car
    private GameObject collider;//The AABB collider of the appearing traffic car

    public float distanceForAdjanceLane = 300f;//Min distance from player car for chance to change lane
    /// <summary>
    /// Random.Range(int, int) excludes the upper bound, so the chance is 1 in probability. The
    /// value must be at least 1.
    /// </summary>
    public int probability = 30;//Probabilty in 1/30 that this car will attempt to change lane
    public int delaySecondsAdjanceLane = 2;//Seconds delay after initiating lane change
    public float raycastHeight = 2f;//This car will raycast this far up
    public float raycastLength = 20f;//The raycast will travel this distance on the axis, and will detect if there are any cars to the left/right of this car if lane change happens



    // Use this for initialization
    void Start () {
	// Movement is done on z and x in local space, with y forced to 0. The object's parent
	// therefore defines the road frame.
	z = this.transform.localPosition.z;//Gets the local position of the z axis of the generating traffic car
        xDefault = this.transform.localPosition.x;//Stores the local position of the x axis of the generating traffic car so it can be modified and it can still return to its default pos
        x = xDefault;//Sets the x to the xDefault since at the start x will equal xDefault
	speed = Random.Range(speedmin,speedmax);//Each generating traffic car will have a speed between these two (regardless if it's multiple cars or not)
	currentspeed = speed;//Since old and new speed are the same at the start, sets current speed to match with the speed
	selectedgamecar c = currentProps.GetComponent<selectedgamecar>();//Gets selected game car script of the car selector
	player = c.selectedCar;//Gets the selected player's car
        foreach (GameObject car in carprefab) {//Iterates through all traffic cars in carprefab
            car.SetActive(false);//Deactivates them all
        }
        currentcar = multipleCars ? Random.Range(0,carprefab.Length) : 0;//Creates a random whole number between 0 and the length of carprefab, or takes the first car as a respawn does when multipleCars is off
        // Exactly one prefab is active at a time. Its ElementsCar supplies the lights and collider
        // used below.
        carprefab[currentcar].SetActive(true);//Activates that car from carprefab (only one car will be generated)
        trafficLods = carprefab[currentcar].GetComponent<TrafficLods>();//Get the reference to the GameObject's TrafficLods component
        var ele = carprefab[currentcar].GetComponent<ElementsCar>();//Gets the reference to the Element's car of this GameObject's prefab
        stopSignals = ele.stopSignals;//From the ElementsCar script, gets GameObject's individual components, in this case the stop signals
        turnSignalLeft = ele.turnSignalLeft;//From the ElementsCar script, gets GameObject's individual components,  in this available for indicator lights
        turnSignalRight = ele.turnSignalRight;//From the ElementsCar script, gets GameObject's individual components, in this case right indicator lights
        collider = ele.collider;//From the ElementsCar script, gets GameObject's individual components, in this case the collider
    }

    void TurnSignalsRightFlick() {//Flashes the right inidcator lights
        if(turnSignalsRightOn) {//If they are on
            turnSignalRight.SetActive(true);//Light them up
        } else {//If the are off
            turnSignalRight.SetActive(false);//Turn them off
        }
        turnSignalsRightOn = !turnSignalsRightOn;//Invert the boolean to get on - off continuously
    }
    void TurnSignalsLeftFlick()
    {//Same as the right version
        if(turnSignalsLeftOn)
        {
            turnSignalLeft.SetActive(true);
        } else
        {
            turnSignalLeft.SetActive(false);
        }
        turnSignalsLeftOn = !turnSignalsLeftOn;
    }

    void TryTurnLeft() {//Error checking to see if the traffic car can change lane to the left side
        if(canTurnLeft && !turnLeft && !turnRight) {//If it can change lane, and are not in the process of changing lane
            turnLeft = true;//Set true so they can start changing lanes
            // Blinks with a 0.3 s period until CancelInvoke is called. TryTurnLeft and
            // TryTurnRight refuse to start while either turn is running, so only one blinker loop
            // runs from them.
            InvokeRepeating("TurnSignalsLeftFlick", 0f, .3f);//Inject flashing indcator lights code (this code is instructed to run once per every 0.3 seconds)
        }
    }
    void TryTurnRight() {//Same as left version
        if(canTurnRight && !turnRight && !turnLeft) {//Same as left version
            turnRight = true;
            InvokeRepeating("TurnSignalsRightFlick", 0f, .3f);
        }
    }

    // Update is called once per frame
    void Update () {
        // isBraking is reset further down each frame, so the stop lights show last frame's braking
        // result.
        if(isBraking) {//If braking lights are true
            stopSignals.SetActive(true);//Set them on
        } else {//If false
            stopSignals.SetActive(false);//Set them off
        }
        // Rolls for a lane change at most once per spawn. The roll happens the first time the car
        // is within distanceForAdjanceLane of the player.
        if(!isAdjanceLane && !isCheckRandom && Vector3.Distance(player.transform.position,this.transform.position) < distanceForAdjanceLane) {//If traffic car is not in the process of changing lanes, it it hasn't checked for lane change, and if the distance between this traffic car and player car is less then the lane change distance
            isCheckRandom = true;//Stop checking again for lane change
            // With probability = 30, this passes on about 1 frame-roll in 30.
            if(Random.Range(0,probability) == 0) {//Random value between 0 and 30 is made, if that value is 0 ( max posibility = 1/30 change == 0 )
                if(canTurnLeft && canTurnRight) {//If both cars can change lane
                    if(Random.Range(0,2) == 0) {//Creates a random value between 0 and 1
                        TryTurnLeft();//If that value is 0, change lane to the left
                    } else {//Else it's 1
                        TryTurnRight();//Change lane to the right
                    }
                } else if(canTurnLeft) {//If it can only change lane to the left
                    TryTurnLeft();//Change lane to the left
                } else if(canTurnRight) {//If it can only change lane to the right
                    TryTurnRight();//Change lane to the right
                }
            }
        }
        if(reverse) {//If the file was enabled that it is a reverse direction lane
            // The z field accumulates the position, so any direct change to
            // transform.localPosition is overwritten on the next frame.
            this.transform.localPosition = new Vector3(x, 0, z -= Time.deltaTime * currentspeed);//Change local position of the traffic car according to the spawned x pos (so it spawns on the side of the lane, and moves backwards
        } else {
            this.transform.localPosition = new Vector3(x, 0, z += Time.deltaTime * currentspeed);//Otherwise that lane goes forward in the game
        }
        // The car has fallen behind by more than distanceback + 50. It respawns distanceforward
        // ahead of the player, outside the recycle window on the other side.
        if (this.transform.localPosition.z < player.transform.localPosition.z-distanceback-50f){//Traffic car is less then the player position on the z axis, the player will still have to have a certain distance forward to give the player some space, The 50 units are addition, to make sure they spawn outside the player's perspective
            z = player.transform.localPosition.z+distanceforward;//This traffic car is in front of the player's car by the requested amount
            x = xDefault;//Ensures that the x pos stays the same
            speed = Random.Range(speedmin,speedmax);//Picks a new speed
            currentspeed = speed;//Both new speed and old speed are the same, therefore the current speed should be assigned once more, they don't change after this until the car needs to brake
            isAdjanceLane = false;//If a change lane has initiated, and the traffic car has past the player pos it will stop the lane changing process
            isCheckRandom = false;//If the car has not activated it's change lane, it can check for it once again in this new position 
            turnLeft = false;//A lane change still in progress ends with the respawn
            turnRight = false;
            isCancellChangeLane = false;//A lane change still steering back ends with the respawn
            // Clearing crash here is the only way a crashed car resumes driving.
            crash = false;//It is no longer crashed and will start again, if it had been crashed it disables that
            // Stops any blinker loops, including both loops started by Crash.
            CancelInvoke("TurnSignalsLeftFlick");//If it was in the middle of changing it's lane, stop indicator lights from flashing
            CancelInvoke("TurnSignalsRightFlick");
            seconds = 0f;//Resets the seconds count so that it checks fresh with the new vehicle
            if (multipleCars) {//If the file has multiple cars enabled
                currentcar = Random.Range(0, carprefab.Length);//It generates a random index between 0 and the length of the carprefab
                foreach (GameObject car in carprefab) {//Deactivates all traffic cars, making sure in OnEnable a correct car is spawned
                    car.SetActive(false);//Deactivation
                }
                carprefab[currentcar].SetActive(true);//Activates a random car that was randomly chosen from all the cars
                script = carprefab[currentcar].GetComponent<ColorRandom>();//Gets the color randomizer component
                // Setting action lets ColorRandom recolour the newly shown car.
                script.action = true;//Allows the script to run
                trafficLods = carprefab[currentcar].GetComponent<TrafficLods>();//Gets the trafficLods component, so the level of detail distance of each traffic car is updated to match with the selected car
                var ele = carprefab[currentcar].GetComponent<ElementsCar>();//Gets the reference to the Element's car of this GameObject's prefab
                stopSignals = ele.stopSignals;//From the ElementsCar script, gets GameObject's individual components, in this case the stop signals
                turnSignalLeft = ele.turnSignalLeft;//From the ElementsCar script, gets GameObject's individual components,  in this available for indicator lights
                turnSignalRight = ele.turnSignalRight;//From the ElementsCar script, gets GameObject's individual components, in this case right indicator lights
                collider = ele.collider;//From the ElementsCar script, gets GameObject's individual components, in this case the collider
            } else {//Otherwise if only one car it chooses the current car as the rest are deactivated thus not needing to be deactivated
                carprefab[0].SetActive(true);
                script = carprefab[0].GetComponent<ColorRandom>();
                script.action = true;
                trafficLods = carprefab[0].GetComponent<TrafficLods>();
                var ele = carprefab[0].GetComponent<ElementsCar>();
                stopSignals = ele.stopSignals;
                turnSignalLeft = ele.turnSignalLeft;
                turnSignalRight = ele.turnSignalRight;
                collider = ele.collider;
            }
        }
        // The car has got ahead by more than distanceforward + 50. It respawns distanceback behind
        // the player.
        if (this.transform.localPosition.z > player.transform.localPosition.z+distanceforward+50f){//Exact same code but now the the car is further ahead than the player cars position
            z = player.transform.localPosition.z-distanceback;//Set behind the player
            x = xDefault;
            speed = Random.Range(speedmin,speedmax);
            currentspeed = speed;
            isAdjanceLane = false;
            isCheckRandom = false;
            turnLeft = false;
            turnRight = false;
            crash = false;
            CancelInvoke("TurnSignalsLeftFlick");//Cancell the flashing of indicator lights
            CancelInvoke("TurnSignalsRightFlick");
            seconds = 0f;//Current seconds reset
            // Without this reset a car could keep steering back toward xDefault after its x was
            // already snapped there.
            isCancellChangeLane = false;//Cancell the change of lanes (This is important since the position will not allow it to return safely if the value wasn't changed to false)
            if (multipleCars) {
                currentcar = Random.Range(0, carprefab.Length);
                foreach (GameObject car in carprefab) {
                    car.SetActive(false);
                }
                carprefab[currentcar].SetActive(true);
                script = carprefab[currentcar].GetComponent<ColorRandom>();
                script.action = true;
                trafficLods = carprefab[currentcar].GetComponent<TrafficLods>();
                var ele = carprefab[currentcar].GetComponent<ElementsCar>();
                stopSignals = ele.stopSignals;
                turnSignalLeft = ele.turnSignalLeft;
                turnSignalRight = ele.turnSignalRight;
                collider = ele.collider;
            } else {
                carprefab[0].SetActive(true);
                script = carprefab[0].GetComponent<ColorRandom>();
                script.action = true;
                trafficLods = carprefab[0].GetComponent<TrafficLods>();
                var ele = carprefab[0].GetComponent<ElementsCar>();
                stopSignals = ele.stopSignals;
                turnSignalLeft = ele.turnSignalLeft;
                turnSignalRight = ele.turnSignalRight;
                collider = ele.collider;
            }
        }
        isBraking = false;//Sets the brakes to false
        RaycastHit hit;
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(this.transform.position + transform.right * -0.6f + transform.up * 0.5f + transform.forward*1.5f, Quaternion.AngleAxis(0, transform.up) * forward * 15f, Color.white);
        Debug.DrawRay(this.transform.position + transform.right * 0.6f + transform.up * 0.5f + transform.forward * 1.5f, Quaternion.AngleAxis(0, transform.up) * forward * 15f, Color.white); 
        //Draws raycast, this is the code that helps the car brake and prevent cars spawning to close to each other
        if (!right && Physics.Raycast(this.transform.position + transform.right * -0.6f + transform.up * 0.5f + transform.forward * 1.5f
            , Quaternion.AngleAxis(0, transform.up) * forward, out hit, 15f) && ( hit.collider.tag == "Player" || hit.collider.tag == "Car")){ //If it hits either a player car or any other tagged car
            isBraking = true;//Turns the braking lights on
            Debug.DrawRay(this.transform.position + transform.right * -0.6f + transform.up * 0.5f + transform.forward * 1.5f
                , Quaternion.AngleAxis(0, transform.up) * forward* hit.distance, Color.red);//Changes the color of the raycast from white to red
            // The threshold is hit.distance - 0.2 * speed * (1 - hit.distance/15). At 15 the
            // threshold is 15. At 0 it is -0.2 * speed, so a car right ahead always triggers
            // braking.
            if(currentspeed > hit.distance-(3f-((hit.distance/15f)*3f))/15f*speed){//If the current speed is greater then the distance the car is away from an obstacle presenting a constraint (if the vehicle crashes into one vehicle this math prevents the vehicle from becoming a speed demon
                // Braking lowers the speed by 25 units per second.
                currentspeed -= Time.deltaTime/(1f/25f);//Sets a time delta for braking so the traffic vehicles don't stop abruptly, it sets the direction between the delta and the current speed gradually
                currentspeed = Mathf.Clamp(currentspeed, 0f, speed);//Sets a boundary from 0 to the default speed, so the car can't stop or start going backwards until it needs to
            }
            left = true;//The car is stoping since a car is in the way ahead
        } else//Nothing is in the way ahead on this side
        {
            left = false; //The car is not stopping since no car in front
        }
		
		if(!left && Physics.Raycast(this.transform.position+transform.right*0.6f+transform.up*0.5f+transform.forward*1.5f, Quaternion.AngleAxis(0, transform.up) * forward, out hit, 15f) && (hit.collider.tag == "Player" || hit.collider.tag == "Car")){
			isBraking = true;
            Debug.DrawRay(this.transform.position + transform.right * 0.6f + transform.up * 0.5f + transform.forward * 1.5f
                , Quaternion.AngleAxis(0, transform.up) * forward*hit.distance, Color.red);
            if (currentspeed > hit.distance-(3f-((hit.distance/15f)*3f))/15f*speed){
				currentspeed -= Time.deltaTime/(1f/25f);
				currentspeed = Mathf.Clamp(currentspeed, 0f, speed);
			}
			right = true;
		}else
        {
            right = false;
        }
		
		if(!left && !right && currentspeed < speed){//If it's not braking it sets the velocity back up over time gradually
			// Recovery raises the speed by about 6.7 units per second, and only when neither ray
			// hit.
			currentspeed += Time.deltaTime/0.15f;
			currentspeed = Mathf.Clamp(currentspeed, 0f, speed);
		}
		foreach(GameObject wheel in wheels){//Rotates the wheels according to the speed of the car, so it looks more realistic
			// The wheels turn 150 degrees per unit of distance travelled.
			wheel.transform.Rotate(Time.deltaTime * currentspeed *150f, 0f, 0f);
		}

        if(turnLeft && canTurnLeft) {//If they are navigating to the left
			seconds += Time.deltaTime;//Keeps track of milliseconds, and converts them to seconds
			// The blinker runs for delaySecondsAdjanceLane seconds before the car moves sideways.
			if(seconds >= delaySecondsAdjanceLane) {//If that milliseconds time is above the delay second
                Vector3 origin = this.transform.position;
			    origin.x = turnLeftX;
			    // Probes the target lane at turnLeftX, raised by raycastHeight. One ray goes
			    // forward, one backward, and one down from raycastLength above.
			    origin.y += raycastHeight;//At that turnLeftX x value, it will start a raycast from that pos at that height, to check for cars ahead and behind and above
			    bool laneBlocked = false;
			    // Hits on this car's own collider are ignored, so they do not block the lane.
			    if(Physics.Raycast(origin,new Vector3(0,0,1), out hit, raycastLength)//If it hits something behind, ahead or above
			    || Physics.Raycast(origin,new Vector3(0,0,-1), out hit, raycastLength)
			    || Physics.Raycast(new Vector3(origin.x,origin.y+raycastLength,origin.z),new Vector3(0,-1*raycastLength,0), out hit, raycastLength)){
				    if(hit.collider.tag == "Player" || hit.collider.tag== "Car"){//And it's a car
                        if (hit.collider.gameObject != this.collider.gameObject){//If it's a different car
							Debug.DrawRay(origin,new Vector3(0,0,1)*raycastLength, Color.red);
							Debug.DrawRay(origin,new Vector3(0,0,-1)*raycastLength, Color.red);
							Debug.DrawRay(new Vector3(origin.x,origin.y+raycastLength,origin.z),new Vector3(0,-1*raycastLength,0), Color.red);//Draws 3 directional raycasts and sets them to red instead of white, to see whether they are in the correct area
							turnLeft = false;//Turn left is no longer true
							isAdjanceLane = true;//Since the checking is occurring and a car has been detected, the traffic car should stop checking for changing lanes
							turnSignalLeft.SetActive(false);//It should no longer attempt to flash their left turn signals, if it was until the left turn function occurred
							CancelInvoke("TurnSignalsLeftFlick");//Cancel the flash turn signals function
							// Abandons the move, and the isCancellChangeLane block below steers
							// the car back to xDefault.
							isCancellChangeLane = true;//Cancels the change of lanes and value re-turns back to the default position
							laneBlocked = true;
						}
					}
				}
				if(!laneBlocked){//Draws the 3 directional raycasts in white when the lane is free
					Debug.DrawRay(origin,new Vector3(0,0,1)*raycastLength, Color.white);
					Debug.DrawRay(origin,new Vector3(0,0,-1)*raycastLength, Color.white);
					Debug.DrawRay(new Vector3(origin.x,origin.y+raycastLength,origin.z),new Vector3(0,-1*raycastLength,0), Color.white);
				}
				// The sideways speed is a tenth of the forward speed, so a stopped car does not
				// drift sideways.
				if(reverse){//Moves the x value with a time delta times the car's speed, divided over 10 to make for a slower and controlled change
					x = x+Time.deltaTime*currentspeed /10f;//Adds for reversed lanes
				}else{
					x = x-Time.deltaTime*currentspeed /10f;//Subtracts for normally directed lanes
				}
				// Which way counts as past the target depends on direction, because reverse lanes
				// move the opposite way in x.
				if((!reverse && this.x <= turnLeftX) || (reverse && this.x >= turnLeftX)){//If lane gets changed to it's full extent
					turnSignalLeft.SetActive(false);//Deactivates the left blinker
					CancelInvoke("TurnSignalsLeftFlick");//Cancels the blinking flicker function
					turnLeft = false;//It can no longer change lane
					// Setting this flag also blocks any further lane-change roll until the car
					// respawns.
					isAdjanceLane = true;//Sets that it has changed the lane and it can no longer initiate another lane change
				}
			}
		}		
		if(turnRight && canTurnRight){//Exact same thing but the the traffic car chose to change lanes to the right instead of the left
			seconds += Time.deltaTime;
			if(seconds >= delaySecondsAdjanceLane){
				Vector3 origin = this.transform.position;
				origin.x = turnRightX;
                origin.y += raycastHeight;
                bool laneBlocked = false;
                if (Physics.Raycast(origin, new Vector3(0, 0, 1) * raycastLength, out hit, raycastLength)
                    || Physics.Raycast(origin, new Vector3(0, 0, -1) * raycastLength, out hit, raycastLength)
                    || Physics.Raycast(new Vector3(origin.x, origin.y + raycastLength, origin.z), new Vector3(0, -1 * raycastLength, 0), out hit, raycastLength)) {
                    if (hit.collider.tag == "Player" || hit.collider.tag == "Car") {
						if(hit.collider.gameObject != this.collider.gameObject){
							Debug.DrawRay(origin,new Vector3(0,0,1)*raycastLength, Color.red);
							Debug.DrawRay(origin,new Vector3(0,0,-1)*raycastLength, Color.red);
							Debug.DrawRay(new Vector3(origin.x,origin.y+raycastLength,origin.z),new Vector3(0,-1*raycastLength,0), Color.red);
							turnRight = false;
							isCancellChangeLane = true;
							isAdjanceLane = true;
                            turnSignalRight.SetActive(false);
                            CancelInvoke("TurnSignalsRightFlick");
							laneBlocked = true;
						}
					}
                }
				if(!laneBlocked){
					Debug.DrawRay(origin,new Vector3(0,0,1)*raycastLength, Color.white);
					Debug.DrawRay(origin,new Vector3(0,0,-1)*raycastLength, Color.white);
					Debug.DrawRay(new Vector3(origin.x,origin.y+raycastLength,origin.z),new Vector3(0,-1*raycastLength,0), Color.white);
				}
				if(reverse){//Same as the left side but in the reverse mechanic
					x = x-Time.deltaTime*currentspeed /10f;
				}else{
					x = x+Time.deltaTime*currentspeed /10f;
				}
				if((!reverse && this.x >= turnRightX) || (reverse && this.x <= turnRightX)){
					turnSignalRight.SetActive(false);
					CancelInvoke("TurnSignalsRightFlick");
					turnRight = false;
					isAdjanceLane = true;
				}
			}
		}
		// Steers back toward xDefault at the same rate as a lane change, and stops once the car
		// reaches or passes it.
		if(isCancellChangeLane){//This code runs after a car discovers an obstacle and it's sole purpose is to set it back to the default lane
			
			 if(x>xDefault){
				x = x-Time.deltaTime*currentspeed /10f;
                if (x <= xDefault) {//Until it reaches the default lane
                    isCancellChangeLane = false;//The traffic car is no longer trying to change the lane and thus this stop running alongside the game
                }
			}else{//Same as above the only difference is that this changes the vehicle that was right of lane changing to re-turn back to be navigating on the left
				x = x+Time.deltaTime*currentspeed /10f;
				if(x >= xDefault){
					isCancellChangeLane = false;
				}
			}
		}
		if(crash == true){//If the game has been called a crash (normally when the player crashes into something like a stop sign or a vehicle
			// A crash lowers the speed by about 33 units per second, so the car stops far faster
			// than by normal braking.
			currentspeed -=Time.deltaTime/0.03f;//Reduces speed by the given time delta, all force values like seen at the top can also be added in front of the time delta, if that wasn't a float value but rather direct addition/subtraction, it would upset the direction calculation
			currentspeed = Mathf.Clamp(currentspeed, 0f, speed);//So car can't attempt to brake or decelerate infinitely
		}
		// TrafficLods chooses the detail level from this value.
		trafficLods.distance = Vector3.Distance(player.transform.position,this.transform.position);//Calculate the traffic car's distance from the player car to help with the LOD Group

    }
	/// <summary>
	/// Called by TrafficCrash. Both blinkers flash as hazard lights until the car respawns.
	/// </summary>
	public void Crash(){//For public function of crash to happen, happens in TrafficCrash.cs in this case on box collider but that is default since it is attached to the individual traffic car
		crash = true;//Makes the crash boolean true
		InvokeRepeating("TurnSignalsLeftFlick", 0f, .3f);//Flickers both turn signals
		InvokeRepeating("TurnSignalsRightFlick", 0f, .3f);
	}
}
