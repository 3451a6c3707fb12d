using UnityEngine;

public class PFVariable_Bool : IPlayFabLoginParticipantUser {

}
