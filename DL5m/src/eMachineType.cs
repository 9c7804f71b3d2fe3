/*
 * Enumerates two machine types: HydraulicMachine (0) and ManualMachine (1).
 */
namespace DL5m
{
    enum eMachineType
    {
        HydraulicMachine,
        ManualMachine            
    }
}
