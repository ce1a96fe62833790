/*
 * Empty methods named for sound, jump, slide, flag and collider events; calling any of them does
 * nothing.
 */
using UnityEngine;

public class clone : MonoBehaviour {
	
	void SoundStep1(){
		
	}

	void SoundStep2(){

	}

	void SoundSlide1(){

	}

	void SoundSlide2(){

	}

	void ResetJump(){

	}

	void ResetSlide(){
		
	}
	void FlagOff(){
		
	}
	
	void FlagOn(){
		
	}
	void ColOff(){
		
	}
	void ColOn(){
		
	}

	void ColliderUp(){

	}

	void SoundJump(){

	}

	void ColliderDown(){
	
	}

}
