// Biblioteca de cálculos do autor, que não veio com o código. _frmSincronizar.cs importa o
// namespace, mas não usa nada dele.
namespace MMatematica
{
}
