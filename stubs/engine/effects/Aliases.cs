// Lets the files that use CallbackWaitEffect without importing its namespace reach it.
global using CallbackWaitEffect = Assets.src.com.galdetra.effect.CallbackWaitEffect;
