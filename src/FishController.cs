/*
 * Acts as one spawner for the whole scene. The first instance to run Start claims the static
 * instance and fills the water once; later copies remove their own component. SpawnFish loops qty
 * times: one roll picks a rarity, the loop index picks a depth band, and a random prefab from that
 * band's Normal, Rare or Shiny array is cloned and recorded in Spawned. ClearFish destroys every
 * recorded clone and respawns, while CleanTheUnreachedZone destroys clones deeper than a given y
 * but leaves their entries in the list. Because the index scales the y, later iterations land
 * further down.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishController : MonoBehaviour
{

    /// <summary>
    /// Holds every clone SpawnFish creates. An entry destroyed by CleanTheUnreachedZone stays here
    /// and compares equal to null under Unity's object equality until ClearFish empties the list.
    /// </summary>
    public List<GameObject> Spawned = new List<GameObject>();
    /// <summary>
    /// Far end of the depth factor drawn per fish. With the default -3 and the other end at -1,
    /// randomY is negative, so multiplying it by the loop index pushes fish down.
    /// </summary>
    public float maxY = -3f;
    /// <summary>
    /// Counts loop passes, not fish. Only indices 0 to 500 match a band, so with 900 passes the
    /// last 399 create nothing.
    /// </summary>
    public int qty = 900;
    /// <summary>
    /// Prefab pools by rarity and band label. The 30, 40, 50 and 60 sets are used only in their own
    /// index bands, and the 70 set serves every index from 61 to 500.
    /// </summary>
    public GameObject[] Normal30, Rare30, Shiny30, 
                        Normal40, Rare40, Shiny40, 
                        Normal50, Rare50, Shiny50,
                        Normal60, Rare60, Shiny60,
                        Normal70, Rare70, Shiny70;
    /// <summary>
    /// Read only to log its depth when SpawnFish starts.
    /// </summary>
    public MoveScript move;
    /// <summary>
    /// Static handle to the spawner that claimed it in Start; through it other scripts can reach
    /// ClearFish and CleanTheUnreachedZone.
    /// </summary>
    public static FishController instance;
    /// <summary>
    /// Scratch values that are overwritten on every loop pass, so nothing in them carries meaning
    /// between calls.
    /// </summary>
    int randomIndex;
    float randomX, randomY;
    int  randomRate;
    /// <summary>
    /// Spawning happens here only for the first spawner. The static instance outlives any single
    /// component, so a second FishController never adds a duplicate population.
    /// </summary>
    void Start()
    {
        if(instance == null){
            instance = this;
            SpawnFish();
        }else{
         // Destroy(this) removes only this component; its GameObject stays.
         Destroy(this);
        }
    }
    /// <summary>
    /// Destroys each recorded fish whose y is below throwDepth, which means deeper, since y falls
    /// as fish go down. Example: throwDepth -40 removes a fish at y -55 and keeps one at y -20. The
    /// null check skips entries destroyed in an earlier frame.
    /// </summary>
    public void CleanTheUnreachedZone(float throwDepth){
        for (int i = 0; i < Spawned.Count ; i++){
            if(Spawned[i] != null && Spawned[i].transform.position.y < throwDepth)
                Destroy(Spawned[i]);
        }
    }
    /// <summary>
    /// Destroys every recorded clone and then empties the list before respawning, so the new
    /// population starts with a fresh record and no old references mixed in.
    /// </summary>
    public void ClearFish(){
        foreach(GameObject fish in Spawned){
            Destroy(fish);
        }
        Spawned.Clear();
        SpawnFish();
    }
    /// <summary>
    /// Appends to Spawned without clearing it. Calling it directly, rather than through ClearFish,
    /// adds a second population on top of the first.
    /// </summary>
    public void SpawnFish(){
        Debug.Log(move.depth);
        for(int i = 0; i < qty ; i++){
            // Range with int arguments leaves out the upper bound, so randomRate is 0 to 99.
            // Values 0 to 5 give Shiny (6 in 100), 6 to 25 give Rare (20 in 100) and 26 to 99 give
            // Normal (74 in 100). The <= 100 test in each last branch therefore always passes.
            randomRate = Random.Range(0,100);
            // Horizontal spread from -2 to 2 world units around the world origin, whatever the
            // spawner's own position.
            randomX = Random.Range(-2f,2f);
            // Depth factor for this fish. Each clone's y is the loop index times this value, minus
            // the band's offset.
            randomY = Random.Range(-1f, maxY);
            // First band: indices 0 to 30 (31 passes), offset 10. Example: i = 20 and randomY = -2
            // give y = 20 × -2 - 10 = -50. At i = 0 the fish sits at y -10 whatever the roll.
            if(i <= 30){
                if(randomRate <= 5){
                    // Range(0, Length) gives an index from 0 to Length - 1, so each prefab in the
                    // chosen array is equally likely.
                    randomIndex = Random.Range(0,Shiny30.Length);
                    // Clones take the spawner's rotation and z = 0, but not the spawner's
                    // position.
                    GameObject spawnedFish = Instantiate(Shiny30[randomIndex], new Vector3(randomX, (i * randomY) - 10 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare roll (6 to 25) draws from this band's Rare array with the same position
                    // formula.
                    randomIndex = Random.Range(0,Rare30.Length);
                    GameObject spawnedFish = Instantiate(Rare30[randomIndex], new Vector3(randomX, (i * randomY) - 10 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    // Normal roll (26 to 99) is the most common outcome, so this array's contents
                    // decide most fish in the band.
                    randomIndex = Random.Range(0,Normal30.Length);
                    GameObject spawnedFish = Instantiate(Normal30[randomIndex], new Vector3(randomX, (i * randomY) - 10 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
            }else if(i <= 40 && i > 30){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny40.Length);
                    GameObject spawnedFish = Instantiate(Shiny40[randomIndex], new Vector3(randomX, (i * randomY) -15 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Same formula and offset as the Shiny branch above; only the prefab pool
                    // differs.
                    randomIndex = Random.Range(0,Rare40.Length);
                    GameObject spawnedFish = Instantiate(Rare40[randomIndex], new Vector3(randomX, (i * randomY) - 15 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal40.Length);
                    GameObject spawnedFish = Instantiate(Normal40[randomIndex], new Vector3(randomX, (i * randomY) - 15 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
            }else if(i <= 50 && i > 40){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny50.Length);
                    GameObject spawnedFish = Instantiate(Shiny50[randomIndex], new Vector3(randomX, (i * randomY) -20 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare roll in the 50 band. The offset 20 must match the sibling branches, or
                    // rarities in one band would sit at different depths.
                    randomIndex = Random.Range(0,Rare50.Length);
                    GameObject spawnedFish = Instantiate(Rare50[randomIndex], new Vector3(randomX, (i * randomY) - 20 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal50.Length);
                    GameObject spawnedFish = Instantiate(Normal50[randomIndex], new Vector3(randomX, (i * randomY) - 20 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
            }else if(i <= 60 && i > 50){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny60.Length);
                    GameObject spawnedFish = Instantiate(Shiny60[randomIndex], new Vector3(randomX, (i * randomY) -25 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare pick for the 60 band, positioned like its Shiny and Normal siblings.
                    randomIndex = Random.Range(0,Rare60.Length);
                    GameObject spawnedFish = Instantiate(Rare60[randomIndex], new Vector3(randomX, (i * randomY) - 25 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal60.Length);
                    GameObject spawnedFish = Instantiate(Normal60[randomIndex], new Vector3(randomX, (i * randomY) - 25 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
            }else if(i <= 70 && i > 60){
                if(randomRate <= 5){
                    // Shiny70 is shared by every band from 61 to 500, so its Length sets the shiny
                    // choices for most of the population.
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    // Normal70 is likewise shared by every later band, so editing it changes fish
                    // from index 61 down to the deepest ones.
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 80 && i > 70){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) -30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare pick from the shared Rare70 pool.
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 90 && i > 80){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare pick from the shared Rare70 pool, positioned by the same formula.
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 100 && i > 90){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    // Normal pick from the shared Normal70 pool.
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }else if(i <= 120 && i > 100){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare pick; only i and randomY separate these fish from the earlier bands.
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 130 && i > 120){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare pick from the shared Rare70 pool.
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 140 && i > 130){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    // Normal pick from the shared Normal70 pool.
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 150 && i > 140){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare pick from the shared Rare70 pool.
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 160 && i > 150){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    // Normal pick from the shared Normal70 pool.
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 180 && i > 160){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare pick from the shared Rare70 pool.
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 220 && i > 180){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    // Normal pick from the shared Normal70 pool.
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 260 && i > 220){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare pick from the shared Rare70 pool.
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 300 && i > 260){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    // Normal pick from the shared Normal70 pool.
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 350 && i > 300){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare pick from the shared Rare70 pool.
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 400 && i > 350){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    // Normal pick from the shared Normal70 pool.
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 450 && i > 400){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    // Rare pick from the shared Rare70 pool.
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
            else if(i <= 500 && i > 450){
                if(randomRate <= 5){
                    randomIndex = Random.Range(0,Shiny70.Length);
                    GameObject spawnedFish = Instantiate(Shiny70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if (randomRate <= 25 && randomRate > 5)    
                {
                    randomIndex = Random.Range(0,Rare70.Length);
                    GameObject spawnedFish = Instantiate(Rare70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }
                else if(randomRate <= 100 && randomRate > 25){
                    // Normal pick for the deepest band; Spawned grows by one here as in every
                    // other branch.
                    randomIndex = Random.Range(0,Normal70.Length);
                    GameObject spawnedFish = Instantiate(Normal70[randomIndex], new Vector3(randomX, (i * randomY) - 30 , 0), transform.rotation);
                    Spawned.Add(spawnedFish);
                }     
            }
        }
    }
}
