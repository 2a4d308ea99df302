/*
 * Spins a progress texture: each OnGUI call rotates the GUI around pivotPoint by rotAngle, then
 * draws at pos with size.
 */
using UnityEngine;

[System.Serializable]
public class LevelLoadAsync : MonoBehaviour 
{
    private float rotAngle = 0;

    public Vector2 pivotPoint;

    public Vector2 pos = new Vector2(20, 40);
    public Vector2 size = new Vector2(60, 20);
	
	public Texture2D progressCircle;
	
	   void OnGUI()
    {
        GUIUtility.RotateAroundPivot(rotAngle, pivotPoint);

        GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressCircle);     
    
		// OnGUI can run several times per frame, so the spin speed follows GUI events, not time.
		rotAngle += 0.5f; 			
	}
	
	
}
