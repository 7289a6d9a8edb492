using UnityEngine;




public class WindEmitter : MonoBehaviour {				// just an emitter, those wind animations, instead of the real wind
	
	public float spawnTime = 1.7f;
	public float pos_change=2f;
	public GameObject wind_object;
	public bool swap_direction = false;  //default is right and up(rotation) 90, -90, 90
	Quaternion d_rotation = Quaternion.identity;
	float next_wind;
	
	public bool vertical_push=false;
	public bool downward_push=false;
	GameObject winder;
	
	void Start(){
		next_wind=Time.time+spawnTime;
		if(swap_direction==false)
			d_rotation.eulerAngles = new Vector3(90, -90, 90);
		else
			d_rotation.eulerAngles = new Vector3(270, 0, 0);
		// Later flags win: downward_push overrides vertical_push, which overrides swap_direction.
		if(vertical_push)
			d_rotation.eulerAngles=new Vector3(0, 270, 90);
		if(downward_push)
			d_rotation.eulerAngles=new Vector3(0, 90, 270);

		//want to be able to turn off wind
		GameObject mparent=this.transform.parent.gameObject;
		// Needs a parent with a child named WindZone; without either, this line throws.
		winder=mparent.transform.FindChild("WindZone").gameObject;
		
	}
	
	
	void Update () {
		if(Time.time>next_wind)
			{
			// Fires only after the interval and while a key is held; the timer resets only then.
			if(Input.anyKey)
				{
					next_wind=Time.time+spawnTime;

					winder.SendMessage("WindTime");
					// The visual wind spawns only when time runs faster than normal.
					if(Time.timeScale>1f)
						Instantiate(wind_object, this.transform.position+new Vector3(0, pos_change, 0), d_rotation);
				
				
				}
			}
	}
}
