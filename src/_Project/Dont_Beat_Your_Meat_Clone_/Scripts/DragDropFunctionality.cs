using UnityEngine;
using System.Collections; 
using TouchScript.Gestures;// damos uso a libreria Touchscript
using TouchScript.Events;

public class DragDropFunctionality : MonoBehaviour {

    private GameObject hero;// esta variable es para referenciar el objeto principal o padre
    public bool canError; 
    public bool showDrop;
    public Transform drop;
    public bool resetAllDragDrop;
    public Transform[] correctTargets;// este array es para todos los objetivos correctos
    public Transform[] errorTargets;// este array es para todos los objetivos que son incorrectos
    public Transform btReset;
    public Transform dragOrigin;
    public float Speed = 10f; // este variable se crea para declara la velocidad de desplazamiento del objeto arrastrable
    public bool showBtReset = true;// esta variable me sirve para mostrar el boton para reiniciar el dragdrop
    private int frontZ = 10;// declaramos un variable para la clasificacion de los sprite segun su capa
   private Vector3 startPosition;// esta variable me guarda la posicion inicial del objeto arrastrable
   private Vector3 targetPosition;// esta variable sirve para obtener la posicion final del objeto arrastrable
   private bool canTurn;// esta variable es para saber si puedo ejecutar un booleano y sea llamado en el void update
    private bool canCollider;
    private bool isCollider;
    private GameObject[] dragDrop;
    private bool canPlay;
    private int originalZ;// esta variable me sirve para guarda la capa original del sprite
    /// <summary>
    /// Start is called once before the game begins
    /// </summary>
    void Start()
    {
        // Both the rest and drag positions start from dragOrigin, not from this object's own
        // position.
        startPosition = targetPosition = dragOrigin.transform.localPosition;
        // C# Subscription Style
        GetComponent<PanGesture>().StateChanged += OnStateChanged; // añadimos el metodo onstatechange

        hero = GameObject.FindGameObjectWithTag("Player"); // obtengo el objeto "Player"
        // This requires a child named "DragIcon" with a SpriteRenderer. Its sorting order is
        // restored after each drag.
        originalZ = transform.FindChild("DragIcon").GetComponent<SpriteRenderer>().sortingOrder;// obtenemos la capa original del sprite

        // Hits and triggers are matched by name, so a millisecond-plus-random suffix makes it less
        // likely that this button shares its name with another instance's button. This renaming
        // must happen before any comparison.
        btReset.transform.name = btReset.transform.name + System.DateTime.Now.Millisecond.ToString()+Random.Range(0,100);// le concatemos la instrucion anterior
        if (resetAllDragDrop)// si resetalldragdrop es true es porque debemos guarnos todos los obetos con tag "dragdrop"
        {
            // dragDrop is only filled here, so the loop in ResetButton depends on the same flag.
            dragDrop = GameObject.FindGameObjectsWithTag("DragDrop");// guargamos los objetos
        }
        for (int i = 0; i < correctTargets.Length; i++)
        {
            // The same suffix is applied to targets so that the name checks in OnTriggerStay tell
            // apart targets that started with identical names.
            correctTargets[i].transform.name = correctTargets[i].transform.name + System.DateTime.Now.Millisecond.ToString() + Random.Range(0, 100);
        }
        for (int i = 0; i < errorTargets.Length; i++)
        {
            errorTargets[i].transform.name = errorTargets[i].transform.name + System.DateTime.Now.Millisecond.ToString() + Random.Range(0, 100);
        }
        // For the first 5 seconds, drag gestures, triggers and movement are ignored.
        StartCoroutine(CanPlay(5,true));// este couritin me indica cuando empezar a ejedcutar los demas corutines para el arrastre y los clicks en boton
    }

    // Update is called once per frame
    void Update () {

        // While the object sits on a target (isCollider true), it stays where it was placed. Only
        // a reset sets canTurn and clears isCollider so it can return.
        if (canPlay&&isCollider == false)// si el canplay es true es porque ya paso el tiempo de espera al inicio del juego
                                         //solo sera ejecutados los metodos en este if pregumtando si no se tenido una colision
        {
            if (canTurn == false)
            {
                float step = Speed * Time.deltaTime;
                // This is an ease-out, not a constant speed. With Speed 10 and a 0.016 s frame,
                // step is 0.16, so the object covers 16% of the remaining distance each frame.
                transform.localPosition = Vector3.Lerp(transform.localPosition, targetPosition, step); // movemos el objeto arrastrable a la posición donde se le arrastro
            }
            else
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, startPosition, 20f * Time.deltaTime);// retornamos el objeto arrastrable a la posición initial segun este condicionado el booleano canturn
                // Unity's Vector3 equality is approximate, so the easing below ends once the
                // object is within a tiny distance of the start. If 20 * deltaTime reaches 1, Lerp
                // clamps and snaps it there in one frame.
                if (transform.localPosition == startPosition)// si el objeto llego a la posicion inicial
                {
                    canTurn = false;
                    targetPosition = startPosition;
                    // The collider is restored only after the object is back home, so it cannot
                    // retrigger on the way back.
                    GetComponent<BoxCollider>().size = new Vector3(3.1f, 2.12f, 1);
                    transform.FindChild("DragIcon").GetComponent<SpriteRenderer>().sortingOrder = originalZ;// asignamos la capa original para que no se siga tapando ninguno objeto
                }
            }

        }
        if (showBtReset)// en el caso de mostrar el boton para reinicar el dragdrop
        {
            ResetButton();// llamamos el metodo reset
        }
    }

    /// <summary>
    /// This is called every frame while showBtReset is true. Each frame the button is held and hit
    /// starts another reset.
    /// </summary>
    void ResetButton()// este metodo es si el boton esta siendo presionado tambien es visible el boton siempre va estar lanzando un raycast para obetenr el click
    {
        
        if(Input.GetButton("Fire1"))// si el boton izquierdo del mouse 
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // obten el primer punto que un objeto que tenga collider puedo tocar
            RaycastHit hit;
            
            if (Physics.Raycast(ray, out hit,float.MaxValue))
            {
                if (hit.transform.name.Equals(btReset.transform.name))// si el objeto golpeado es igual al nombre del boton 
                {
                    StartCoroutine(ResetDragDrop(0));// reiniciamos el dragdrop sin ningun delay
                    if (resetAllDragDrop)// si se marco la casilla
                    {
                        for (int i = 0; i < dragDrop.Length;i++)// hay objetos 
                        {
                            if (dragDrop[i].GetComponent<DragDropFunctionality>() != null)// solo se reiniciaran los objetos que tienen el script dragdropfunctionality
                            {
                                // Other instances reset after 1 s, while this one resets
                                // immediately.
                                dragDrop[i].GetComponent<DragDropFunctionality>().ResetAllDragDrop(1f);// reiniciamos el dragdrop de los objetos que tiene el script "dragdropfunctionality"
                            }
                        }
                    }
                }
            }
        }
    }

    void OnStateChanged(object sender, GestureStateChangeEventArgs e)// este es metodo del gesto PangesStateChanged
    {
        if (canPlay)// si le puedo jugar es decir que ya paso el tiempo permitido al inicio del juego 
        {
            switch (e.State)// dependiendo si el estado del objeto sea (Began,Changed,Ended)
            {
                case Gesture.GestureState.Began:
                    // Raising the order to 10 draws the dragged icon over the other sprites until
                    // it is put back.
                    transform.FindChild("DragIcon").GetComponent<SpriteRenderer>().sortingOrder = frontZ; // le indicamos a cual plano capa va estar el objeto cuando se arrastre
                    break;
                case Gesture.GestureState.Changed:
                    PanGesture gesture = sender as PanGesture;// obtenemos el gesto que esta pasando
                  
                    // The world delta is brought into local space only to drop its z, so dragging
                    // stays in the object's plane.
                    Vector3 pos = new Vector3(transform.InverseTransformDirection(gesture.WorldDeltaPosition).x, transform.InverseTransformDirection(gesture.WorldDeltaPosition).y, 0);// obtenemos la posicion donde se movio el mouse
                    // The delta is expressed in the parent's space because localPosition is
                    // relative to the parent. This requires the object to have a parent.
                    targetPosition += transform.parent.InverseTransformDirection(transform.TransformDirection(pos));// lo asigamos al objeto para estar arrastrando
                    break;
                case Gesture.GestureState.Ended:// cuando se termino de arrastrar el mouse en la aplicacion
                    // OnTriggerStay only scores during this window, which stays open for 0.2 s
                    // after release.
                    canCollider = true;// le asignamos true para sepa que el objeto que arrastramos ya soltamos su arrastre y tiene que detectar si colisiona con algo
                    StartCoroutine(IgnoreColl());// llamamos el metodo iggnorecoll con un delay de 0.2 segundos
                    break;
            }  
        }
       
    }

    IEnumerator IgnoreColl()
    {
        yield return new WaitForSeconds(0.2f);// esperamos 0.2 segundos
        canCollider = false;// le asignamos false por si no detecto la colision
        if(isCollider==false)// si es false es por que no detecto una colision por que si la detecto al momento deberia se true
                             //como no se hizo la detecion ejecutamos el booleano
        {
            // A zero-size collider stops further triggers while the object travels home. Its size
            // is restored on arrival.
            GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
            canTurn = true;
        }
    }




    void OnTriggerStay(Collider other)// esta es un evento que sucede cuando un objeto se desplaza y choca con un script box collider de otros objeto
                                      // en el metodo nos regresa el otro objeto que se choco con el objeto al que tiene este script
    {
        if(canPlay && canCollider)// si puedo jugar y ya la variables bool es true es para ejecutar el metodo cuando solto la presion del mouse sobre la prueba
        {
            for (int i = 0; i < correctTargets.Length; i++)// hay target correctos
            {
                if(other.transform.name.Equals(correctTargets[i].transform.name))// recorro el array paar preguntar si colisiono con los correctos
                {
                    // OnTriggerStay fires on every physics step while overlapping, so this guard
                    // makes the score count once per drop.
                    if (isCollider == false)// si la colision pasa por primera vez me entro al if
                    {
                        hero.GetComponent<GameManager>().CorrectCard();// llamo al metodo correctcard para aumentar el score
                    }
                    correctTargets[i].FindChild("result").gameObject.SetActive(true);// se activa el objeto hijo de la bola que colisiono
                    canTurn = false;
                    isCollider = true;
                    GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
                    // Copying localPosition only lines the two up when both share the same parent.
                    transform.localPosition = other.transform.localPosition; // la bola arrastrable tambien se mueve a la posición de la bola en la que choco
                    transform.FindChild("DragIcon").GetComponent<SpriteRenderer>().sortingOrder = originalZ;
                    if (showDrop)// mostramos el drops renderizados
                    {
                        drop.gameObject.SetActive(true);
                    }
                    if(showBtReset)// mostramos el boton de reset
                    {
                        btReset.gameObject.SetActive(true);
                    }
                   
                }
            }

            if (canError)// si esta activado el booleano para tambien preguntar por las bolas incorrectas
            {
                for (int i = 0; i < errorTargets.Length; i++)// hay bolas incorrectas
                {
                    if (other.transform.name.Equals(errorTargets[i].transform.name))// preguntamos si le pego al objetivo
                    {
                        // The first error contact scores once, then hides the result and resets
                        // this object after 2 s.
                        if (isCollider == false)// y si isCollider es false es porque la detecion de colision es la primera vez
                        {
                            hero.GetComponent<GameManager>().ErrorCard();// aumentamos la variables error del gamemanager
                            StartCoroutine(ShowHideObj(errorTargets[i].FindChild("result"), 2f,false));// llamamos el coruoutin showhideobj con inactive del objeto despues de 2 segundos
                            StartCoroutine(ResetDragDrop(2));// iniciamos corutine pero damos un delay de 2 segundos
                        }
                        errorTargets[i].FindChild("result").gameObject.SetActive(true);// se activa el objeto hijo del objeto que tiene el script que colisiono
                        canTurn = false;
                        isCollider = true;
                        GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
                        transform.localPosition = other.transform.localPosition; // la bola arrastrable tambien se mueve a la posición de la bola en la que choco
             
                        if (showBtReset)// mostramos el boton de reset
                        {
                            btReset.gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
       
    }

    /// <summary>
    /// This is the public entry so other instances can schedule this one's reset.
    /// </summary>
    public void ResetAllDragDrop(float timeToReset)
    {
        StartCoroutine(ResetDragDrop(timeToReset));
    }
   

    /// <summary>
    /// Setting canTurn sends the object back to startPosition through Update, once canPlay is set
    /// and isCollider is false.
    /// </summary>
    IEnumerator ResetDragDrop(float timeToReset)// cuando termina de ejecutar el if de la detecion de colision en el ontrigertag se ejecuta este metodo 
                                                // para volver valor originales a las variables bools
    {
        yield return new WaitForSeconds(timeToReset);
        canTurn = true;
        isCollider = false;
        canCollider = false;
        btReset.gameObject.SetActive(false);// ocultamos el boton
        if (drop != null)
        {
            drop.gameObject.SetActive(false);// ocultamos el drop
        }
        for(int i = 0; i<correctTargets.Length; i++)// recorremos el array para desactivar los objetos de targets correctos
        {
            correctTargets[i].FindChild("result").gameObject.SetActive(false);// desactivamos
        }

        for (int i = 0; i < errorTargets.Length; i++)// recorremos el array para desactivar los objetivous de los targets incorrectos
        {
            errorTargets[i].FindChild("result").gameObject.SetActive(false);// desactivamos
        }
    }

    IEnumerator ShowHideObj(Transform obj, float timeToShowHide,bool visibilityMode)
    {
        yield return new WaitForSeconds(timeToShowHide);// esperamos X cantidad de segundos
        obj.gameObject.SetActive(visibilityMode);// mostramos u ocultamos un objeto
    }

    IEnumerator CanPlay(float timeToPlay, bool wantPlay)
    {
        yield return new WaitForSeconds(timeToPlay);// esperamos X cantidad de segundos
        canPlay = wantPlay;// indicamos si ya se puede jugar
    }
}
