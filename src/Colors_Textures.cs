/*
 * Holds the skin textures that GameManager picks from by the saved player and bike skin indices.
 */
using System.Collections.Generic;
using UnityEngine;

public class Colors_Textures : MonoBehaviour {

	public List <Texture> Tex_Player;
	public List <Texture> Tex_Bike;

}
