using UnityEngine;

public class LevelManagerScript : MonoBehaviour
{
    public GameObject PlayerSphere;
    public GameObject[] StaticSpheres;
    public GameObject FixedSphere;

    float newAngle;
    float posXs; 
    float negXs; 
    float posYs; 
    float negYs; 
    float resXVector;
    float resYVector;
    float resFnet;

    
    Vector3 allDirections;
    Vector3 constantVector = new Vector3(1,0,0);  

    void Update()
    {
        //Reset Values
        newAngle = 0;
        // Sums restart every frame so only the current sphere positions count.
        posXs = 0;
        posYs = 0;
        negXs = 0;
        negYs = 0;
        resXVector = 0;
        resYVector = 0;
        resFnet = 0;

        // Fnet divides by the squared distance, so a sphere sitting on the player gives a zero
        // divisor.
        for(int i = 0; i<StaticSpheres.Length; i++){
            //Newton's law of universal gravitation
            float Fnet = StaticSpheres[i].GetComponent<StaticSphereScript>().Mass/DistanceSqr(StaticSpheres[i])*0.3f;

            //computes the angle to the x axis
            //(stays between 0-90 degrees if x is pos and 90-180 if x is neg)
            float angle = Vector3.Angle(StaticSpheres[i].transform.position - PlayerSphere.transform.position, constantVector);

            //if initial angle is >= 90 then make initial angle from 90 to 180 degrees into 90 degrees
            if(angle >= 90){
                // Folds angles of 90 to 180 into 0 to 90, e.g. 150 becomes 30, so Sin gives a
                // non-negative y magnitude.
                newAngle = 180 - angle;
            }
            else{
                newAngle = angle;
            }

            //computes the resulting yVector
            float yVar = getYVector(newAngle, Fnet);  

            //computes the resulting xVector
            float xVar = PythagoreanAdj(Fnet, yVar);

            //if angle is less than 90 degrees
            if(angle < 90){
                posXs += xVar;
                Debug.Log("xVar =" + xVar);
            }
            //if angle is more than 90 degrees
            if(angle >= 90){
                negXs += xVar;
                Debug.Log("xVar =" + xVar);
            }

            //resolve positive y
            if(StaticSpheres[i].transform.position.y > PlayerSphere.transform.position.y){
                posYs += yVar;
                Debug.Log("yVar =" + yVar);
            }
            //resolve negative y
            if(StaticSpheres[i].transform.position.y < PlayerSphere.transform.position.y){
                negYs += yVar;
                Debug.Log("yVar =" + yVar);
            }
        }
        // Only the magnitude survives here; the sign of each axis is recovered later from the
        // pos/neg totals.
        resXVector = Mathf.Abs(posXs - negXs);
        resYVector = Mathf.Abs(posYs - negYs);
        resFnet = PythagoreanHyp(resXVector, resYVector)*10;
        Debug.Log("resX: " + resXVector);
        Debug.Log("resY: " + resYVector);

        Vector3 normDirVector = new Vector3(resXVector, resYVector, 0);
        normDirVector.Normalize();
        Vector3 quadrant = QuadrantDeterminant(posXs, negXs, posYs, negYs, normDirVector.x, normDirVector.y);
    
        
        Debug.Log(normDirVector);
        Debug.Log(resFnet);
        

        // Moves the transform directly instead of applying a force, so the step is per frame and
        // not scaled by frame time.
        PlayerSphere.transform.position += new Vector3(quadrant.x, quadrant.y,0) * resFnet;
    }

    float DistanceSqr(GameObject otherPlanet) {
        var distance = Vector3.Distance(PlayerSphere.transform.position, otherPlanet.transform.position);
        return Mathf.Pow(distance, 2);
    }

    float getYVector(float newAngle, float Fnet){
        //formula for getting y magnitude
        float radAngle = newAngle * Mathf.PI/180;
        float yVector = Mathf.Sin(radAngle)*Fnet;
        return yVector;
    }

    float PythagoreanAdj(float a, float b){
        //x variable
        float c = a*a - b*b;
        // Relies on b never exceeding a; since yVar is Sin(angle)*Fnet with positive Fnet, c stays
        // non-negative and this gives Cos(angle)*Fnet.
        return Mathf.Sqrt(c);
    }

    float PythagoreanHyp(float a, float b){
        //resultant
        float c = a*a + b*b;
        return Mathf.Sqrt(c);
    }

    Vector3 NormDirVector(float xVar, float yVar){
        //get directional vector
        Vector3 normDirVector = new Vector3(xVar,yVar,0);
        return normDirVector;
    }

    Vector3 QuadrantDeterminant(float posX, float negX, float posY, float negY, float resXVector, float resYVector){
        // Checks the class fields rather than its parameters, which always hold the same values
        // here.
        if(posYs > negYs && posXs < negXs){
            return new Vector3(resXVector * -1, resYVector, 0);
        }
        else if(posYs > negYs && posXs > negXs){
            return new Vector3(resXVector, resYVector, 0);
        }
        else if(posYs < negYs && posXs < negXs){
            return new Vector3(resXVector * -1, resYVector * -1, 0);
        }
        else if(posXs > negXs && posYs < negYs){
            return new Vector3(resXVector, resYVector * -1, 0);
        }
        // Equal totals on an axis return zero and the player does not move this frame.
        return new Vector3(0,0,0);
    }

}
