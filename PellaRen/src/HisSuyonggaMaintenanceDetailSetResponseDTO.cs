/*
 * Update outcome where IsSuccess starts false and Message is optional text.
 */
namespace PellaRen;

public class HisSuyonggaMaintenanceDetailSetResponseDTO
{
    public bool IsSuccess { get; set; } = false; 
    public string? Message { get; set; }
}
