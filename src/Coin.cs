using UnityEngine;
using System.Collections; 
using System.Collections.Generic;
using AssemblyCSharp;
/// <summary>
/// Moves the coin in a straight line from PosCoin to a target in 15 steps and then destroys it.
/// </summary>
public class Coin : MonoBehaviour  
{
	public UISprite coin;

    public Vector3 PosCoin; 

	public int PlayerID;

    private CoinState state = CoinState.Nuthing;	
	
	private List<float> point = new List<float>(); 
	
    private float startY;  
	
    private float stepY;
	
    public enum CoinState
    {
        Nuthing,
        start,
        run,
        stop,
        stopRun,
        run1,
    }
	
    void Start()
    {

    }
    void FixedUpdate()
    {
		
        if (state == CoinState.start)
        { 
            coin.transform.localPosition = new Vector3(PosCoin.x,PosCoin.y,PosCoin.z);
            coin.enabled = true;	
            state = CoinState.run;			
        } 
		
        if (state == CoinState.run)
        {
            StartCoroutine(Fly());
            state = CoinState.run1;
        }
    }
	
    /// <summary>
    /// Step stepY in y per fifteenth of the way and start startY, so the k-th point's y is
    /// startY + k * stepY; a vertical move (x equal to PosCoin.x) works as well.
    /// </summary>
    public void goTo(float x, float y)
    {
        this.stepY = (y - PosCoin.y) / 15;
        this.startY = PosCoin.y;
        
        
        // Fourteen points 1/15 apart, from 1/15 up to 14/15 of the way, then x itself. From 0
        // to 150 this gives 10,20,…,140,150.
        float stepX = (x - PosCoin.x)  / 15;
        for (int i = 1; i < 15; i++ )
        {            
                point.Add(i*stepX + PosCoin.x);                	
        }        		
		point.Add(x);
		state = CoinState.start;			
    }
	
    IEnumerator Fly()
    {    		          
        float nextMoveTime = Time.realtimeSinceStartup;
		        
        while (point.Count > 0)
        {	        
			// Moves at most every 0.03 s of real time, so game time scaling does not slow the
			// flight.
			if(nextMoveTime < Time.realtimeSinceStartup)
			{
                nextMoveTime = Time.realtimeSinceStartup + 0.03f;
                
                float x = point[0];
                
                point.RemoveAt(0);
                

                
                float y = (15 - point.Count) * stepY + startY; 
                
                
                coin.transform.localPosition = new Vector3(x,y,this.PosCoin.z);

                yield return new WaitForSeconds(0.02f); 
            }
        } 
        
        
        coin.transform.localPosition = new Vector3(PosCoin.x,PosCoin.y,PosCoin.z);
        
        coin.enabled = false;
        
        state = CoinState.stop;
        
		// The coin object is destroyed, so goTo cannot be used again afterwards.
		NGUITools.DestroyImmediate(coin.gameObject);
    }
}
