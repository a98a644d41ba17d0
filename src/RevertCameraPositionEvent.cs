/*
 * A ReactEvent with no fields, so raising it is the whole signal.
 */
using React;

public class RevertCameraPositionEvent : ReactEvent {}
